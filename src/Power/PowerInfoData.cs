/*
 * Serializable description of one power, covering its identity, display text and icon, shop and
 * unlock data, and timing values. The constructor gives every field a value, as a struct
 * constructor must, which yields a default record for the given id.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public struct PowerInfoData
    {
        public PowerID Id;

        public string Name;

        public Sprite Icon;

        public PowerPack Pack;

        public PowerLevel Level;

        public int UnlockLevel;

        public int BuyCost;

        public float RechargeTime;

        public string Description;

        public PowerType Type;

        public float Duration;

        public PowerClassiﬁcation PowerClassiﬁcation;

        /// <summary>
        /// In C#, new PowerInfoData() with no arguments skips this constructor and leaves every
        /// field zeroed. Pass an id, for example new PowerInfoData(PowerID.NULL), to get these
        /// defaults.
        /// </summary>
        public PowerInfoData(PowerID id = PowerID.NULL)
        {
            this.Id = id;
            this.Name = string.Empty;
            this.Icon = null;
            this.Pack = PowerPack.COOL_TOOLS;
            this.Level = PowerLevel.BASIC;
            this.UnlockLevel = 0;
            this.BuyCost = 0;
            this.RechargeTime = 0;
            this.Description = string.Empty;
            this.Type = PowerType.BOTH;
            this.Duration = 0;
            this.PowerClassiﬁcation = PowerClassiﬁcation.COOL;
        }
    }
}
