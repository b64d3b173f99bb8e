/*
 * ScriptableObject catalogue of PowerInstance entries, searched linearly by PowerID. GetPowerInfo
 * and GetPowerInstance return a single entry. The GetAvaiableHandlers overloads collect handler
 * ids from matching instances, optionally filtered by PowerType and an allowed list. GetPowerType
 * and GetDefense summarise a chosen set of handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Power;


[System.Serializable()]
public class PowerPackage : ScriptableObject
{
	[SerializeField]
	public List<PowerInstance> PowerInstances;

	public PowerInfoData GetPowerInfo(PowerID powerId){
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				return instance.InfoData;
			}
		}

		// An id with no entry yields a newly constructed PowerInfoData instead of a lookup result.
		return new PowerInfoData();
	}

	public PowerInstance GetPowerInstance(PowerID powerId){
		PowerInstance powerInstance = null;

		// The loop does not stop at a match, so with duplicate ids the last one wins; the result
		// is null when none matches.
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				powerInstance = instance;
			}
		}

		return powerInstance;
	}

	public List<HandlerId> GetAvaiableHandlers(PowerID powerId){
		List<HandlerId> ids = new List<HandlerId>();
		// Handlers are gathered from every instance with this id, so duplicate ids merge their
		// handler lists.
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				foreach (var actionHandler in instance.ActionHandlers) {
					ids.Add(actionHandler.Id);
				}
			}
		}
		return ids;
	}


	public List<HandlerId> GetAvaiableHandlers(PowerID powerId, PowerType handlerType){
		List<HandlerId> ids = new List<HandlerId>();
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				foreach (var actionHandler in instance.ActionHandlers) {
					if (actionHandler.Type == handlerType) {
						ids.Add(actionHandler.Id);
					}
				}
			}
		}
		return ids;
	}

	public List<HandlerId> GetAvaiableHandlers(PowerAvaiable power, PowerType handlerType){
		List<HandlerId> ids = new List<HandlerId>();
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == power.Id) {
				foreach (var actionHandler in instance.ActionHandlers) {
					// Keeps only handlers of the requested type that are also listed in
					// power.HandlerList.
					if (actionHandler.Type == handlerType && power.HandlerList.Contains(actionHandler.Id)) {
						ids.Add(actionHandler.Id);
					}
				}
			}
		}
		return ids;
	}


	public PowerType GetPowerType(PowerID powerId, List<HandlerId> handlers){
		// Starts at BOTH and counts each change of type among the selected handlers. For example,
		// two DEFEND handlers give a count of 1 and return DEFEND. DEFEND followed by another
		// non-BOTH type gives 2 and returns BOTH. No selected handlers returns BOTH.
		PowerType type = PowerType.BOTH;
		int count = 0;
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				foreach (var actionHandler in instance.ActionHandlers) {
					if (handlers.Contains(actionHandler.Id) && actionHandler.Type != type) {
						type = actionHandler.Type;
						count++;
					}
				}
			}
		}
		if (count > 1) {
			type = PowerType.BOTH;
		}
		return type;
	}

	public DefenseType GetDefense(PowerID powerId, List<HandlerId> handlers){
		foreach (var instance in this.PowerInstances) {
			if (instance.InfoData.Id == powerId) {
				foreach (var actionHandler in instance.ActionHandlers) {
					if (handlers.Contains(actionHandler.Id) && actionHandler.Type == PowerType.DEFEND) {
						// The first selected DEFEND handler decides the result; NONE is returned
						// if there is none.
						var defenseHandler = (DefenseHandler)actionHandler;
						return defenseHandler.DefenseType;
					}
				}
			}
		}
		return DefenseType.NONE;
	}
}
