// Stands in for UnityEngine.SocialPlatforms (the files import it; they name no type of it): the local user's shape; no sign-in exists here.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(System.Action<bool> callback);
    }
}
