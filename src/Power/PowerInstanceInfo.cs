using System;
using System.Collections.Generic;

namespace Power
{
    /// <summary>
    /// 各power具体的参数
    /// </summary>
    public class PowerInstanceInfo
    {
        public PowerID Id;                      // power的Id
        public PlayerPosition FromPlayer;       // power的发起方
        public PlayerPosition ToPlayer;         // power的接受方
        public List<HandlerId> HandlerList;     // power的唯一标识
        public PowerType Type;                  // 类型（障碍、sp等）
        public Scenario Scenario;               // 场景

        /// <summary>
        /// Type and Scenario keep their enum defaults here, yet still take part in equality.
        /// </summary>
        public PowerInstanceInfo(PowerID id, PlayerPosition fromPlayer, PlayerPosition toPlayer, List<HandlerId> handerList)
        {
            this.Id = id;
            this.FromPlayer = fromPlayer;
            this.ToPlayer = toPlayer;
            this.HandlerList = handerList;
        }

        public PowerInstanceInfo(PowerID id, PlayerPosition fromPlayer, PlayerPosition toPlayer,
            List<HandlerId> handerList, PowerType type, Scenario scenario)
        {
            this.Id = id;
            this.FromPlayer = fromPlayer;
            this.ToPlayer = toPlayer;
            this.HandlerList = handerList;
            this.Type = type;
            this.Scenario = scenario;
        }

        /// <summary>
        /// Equal when Id, both players, Type and Scenario match and both handler lists hold the
        /// same handlers in any order.
        /// </summary>
        public static bool operator ==(PowerInstanceInfo a, PowerInstanceInfo b)
        {
            //如果a和b指的是相同的对象
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            //如果a或者b为null    
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Every handler of a must appear in b, and the counts must match; duplicates are not
            // paired one to one. A null HandlerList throws.
            bool hans = true;
            foreach (var handler in a.HandlerList)
            {
                if (!b.HandlerList.Contains(handler))
                {
                    hans = false;
                }
            }

            bool han = false;
            if (hans && a.HandlerList.Count == b.HandlerList.Count)
            {
                han = true;
            }
            return a.Id == b.Id && a.FromPlayer == b.FromPlayer && a.ToPlayer == b.ToPlayer
                && han && a.Scenario == b.Scenario && a.Type == b.Type;
        }

        public static bool operator !=(PowerInstanceInfo a, PowerInstanceInfo b)
        {
            return !(a == b);
        }

        public override bool Equals(System.Object obj)
        {
            // A non-null obj of another type throws InvalidCastException at this cast.
            return this == (PowerInstanceInfo)obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
