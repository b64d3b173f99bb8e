/*
 * Drives the icons for active powers shown on one player's character portrait. At Start the side
 * is fixed from the object's world height. Each activation spawns a PowerIcon prefab as a child
 * and picks its animation. Self-targeted powers stay as shields, and other persistent powers
 * wander around the portrait. Icons that must be found later are kept in a dictionary keyed by the
 * power instance. An incoming power that bounces in and out triggers the defense pulse on this
 * side's shield, and FadeOut removes a tracked icon.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Frontend;

public class CharacterResponse : MonoBehaviour
{

    public GameObject PowerIcon;

    /// <summary>
    /// TOP when the world y is above zero; otherwise BOTTOM, including exactly zero.
    /// </summary>
    private PlayerPosition player;

    /// <summary>
    /// Only ActivePower adds entries and only FadeOut removes them; ActiveInAndOutPower and
    /// ActiveStayPower icons are never tracked here.
    /// </summary>
    private Dictionary<Power.PowerInstanceInfo, GameObject> PowerIcons = new Dictionary<Power.PowerInstanceInfo, GameObject>();

    void Start()
    {
        if (transform.position.y > 0)
            player = PlayerPosition.TOP;
        else
            player = PlayerPosition.BOTTOM;
    }

    public void SetBrainDude(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// The classification's integer value sets both speed and repeat count. For example, a value of
    /// 2 gives 0.25 s per move and two ping-pong loops of a 50-unit hop.
    /// </summary>
    public void NotiﬁcationAnimation(Power.PowerClassiﬁcation powerClassiﬁcation)
    {

        int time = (int)powerClassiﬁcation;
        float originalPosition = transform.localPosition.y;
        LeanTween.moveLocalY(gameObject, originalPosition + 50, 0.5f / time).setLoopPingPong(time);

    }

    public void ActivePower(Power.PowerID powerId)
    {
        Power.PowerInfoData powerInfo = AssetContainer.Instance.PowerPackage.GetPowerInfo(powerId);
    }

    public void ActivePower(Power.PowerInstanceInfo info)
    {

        GameObject icon = Instantiate(PowerIcon, transform) as GameObject;
        icon.transform.localEulerAngles = Vector3.zero;
        Sprite sprite = GetSprite(info);

        // A power cast on its own caster becomes a pulsing shield; any other persistent power
        // drifts around the portrait.
        if (info.ToPlayer == info.FromPlayer)
        {

            icon.GetComponent<PowerIconOnCharacter>().CreatePowerIcon(sprite, PowerIconOnCharacter.Behavior.StayAndProtect);
        }
        else
        {
            icon.GetComponent<PowerIconOnCharacter>().CreatePowerIcon(sprite, PowerIconOnCharacter.Behavior.MoveInThenMove);
        }

        // If the same instance is activated twice, the second icon is still spawned but only the
        // first stays tracked, so FadeOut reaches only that one.
        if (!PowerIcons.ContainsKey(info))
        {
            PowerIcons.Add(info, icon);
        }
    }

  

    public void ActiveInAndOutPower(Power.PowerInstanceInfo info)
    {
        GameObject icon = Instantiate(PowerIcon, transform) as GameObject;
        icon.transform.localEulerAngles = Vector3.zero;
        Sprite sprite = GetSprite(info);

        icon.GetComponent<PowerIconOnCharacter>().CreatePowerIcon(sprite, PowerIconOnCharacter.Behavior.MoveInThenOut);

        // An incoming bounce-off power makes this side's shield, if any, play its defense
        // reaction.
        Power.PowerInstanceInfo defense =  GetDefense();
        if(defense != null)
        {
            PowerIcons[defense].GetComponent<PowerIconOnCharacter>().DefenseAnimation();
        }
    }

    public void ActiveStayPower(Power.PowerInstanceInfo info)
    {
        GameObject icon = Instantiate(PowerIcon, transform) as GameObject;
        icon.transform.localEulerAngles = Vector3.zero;
        Sprite sprite = GetSprite(info);

        icon.GetComponent<PowerIconOnCharacter>().CreatePowerIcon(sprite, PowerIconOnCharacter.Behavior.MoveInThenStay);
    }

    public void FadeOut(Power.PowerInstanceInfo instanceInfo)
    {
        // The indexer throws KeyNotFoundException for an instance that was never tracked. The null
        // test also catches an icon already destroyed, since Unity objects compare equal to null
        // after destruction.
        if (PowerIcons[instanceInfo] != null)
        {
            PowerIcons[instanceInfo].GetComponent<PowerIconOnCharacter>().MoveOut();
        }
        PowerIcons.Remove(instanceInfo);
    }

    /// <summary>
    /// Picks a tracked instance cast by this side on itself. If several match, the one visited last
    /// in dictionary enumeration wins; if none match, it returns null.
    /// </summary>
    private Power.PowerInstanceInfo GetDefense()
    {
        Power.PowerInstanceInfo defenseInfo = null;
        foreach (var key in PowerIcons.Keys)
        {
            if (player == key.FromPlayer && key.FromPlayer == key.ToPlayer)
            {
                defenseInfo = key;
            }
        }

        return defenseInfo;
    }

    private Sprite GetSprite(Power.PowerInstanceInfo info)
    {
        return AssetContainer.Instance.PowerPackage.GetPowerInfo(info.Id).Icon;
    }
}
