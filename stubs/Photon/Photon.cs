// Stands in for Photon networking (the types the files name): this machine is the only client, nothing goes over a network.
public class PhotonView : UnityEngine.MonoBehaviour
{
}

public class PhotonStream
{
}

public class PhotonMessageInfo
{
}
