/*
 * Asset for one power. It holds the power's data and a list of action handler templates, and
 * Initialize clones each template into a private list. Every Execute, Stop and Pause call then
 * works only on that list. Initialize must run first, because before it the list is empty and
 * those calls do nothing. Execute and Stop each come in three forms: all handlers, only the
 * handlers of one PowerType, or only the handlers whose Id appears in a given list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class PowerInstance : ScriptableObject
    {
        public PowerInfoData InfoData;

        /// <summary>
        /// Templates set in the inspector; only their clones are ever executed or stopped.
        /// </summary>
        public List<ActionHandler> ActionHandlers;

        /// <summary>
        /// Clones built by Initialize, so state changed while a power runs stays off the template
        /// assets.
        /// </summary>
        List<ActionHandler> ActionInstances = new List<ActionHandler>();

        PlayerPosition Player;


        public void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {

            foreach (var item in ActionInstances)
            {
                item.Execute(fromPlayer, toPlayer);
            }
        }

        public void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer, PowerType type)
        {

            foreach (var item in ActionInstances)
            {
                if (item.Type == type)
                {
                    item.Execute(fromPlayer, toPlayer);
                }
            }
        }

        public void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer, List<HandlerId> listId)
        {

            foreach (var item in ActionInstances)
            {
                // Contains only tests membership, so an id listed twice still runs its handler
                // once per call.
                if (listId.Contains(item.Id))
                {
                    item.Execute(fromPlayer, toPlayer);
                }
            }
        }

        public void Stop()
        {
            foreach (var item in ActionInstances)
            {
                item.Stop();
            }
        }

        public void Stop(PowerType type)
        {
            foreach (var item in ActionInstances)
            {
                if (item.Type == type)
                {
                    item.Stop();
                }
            }
        }

        public void Stop(List<HandlerId> listId)
        {

            foreach (var item in ActionInstances)
            {
                if (listId.Contains(item.Id))
                {
                    item.Stop();
                }
            }
        }

        public void Initialize(PlayerPosition player)
        {
            this.Player = player;
            // Clearing first makes a second Initialize replace the clones. Without it a second set
            // would be added and every action would run twice.
            ActionInstances.Clear();
            foreach (var item in ActionHandlers)
            {
                // Instantiate copies the ScriptableObject template, so each PowerInstance drives
                // its own handler objects.
                ActionInstances.Add(Instantiate(item));
            }
            foreach (var item in ActionInstances)
            {
                item.Initialize();
            }
        }
        
        public void Pause(){
            foreach (var item in ActionInstances)
            {
                // Only ButtonActionHandler subclasses are paused; every other handler is skipped.
                if(item is ButtonActionHandler){
                    ((ButtonActionHandler)(object)item).Pause();
                }
            }
        }
    }
}
