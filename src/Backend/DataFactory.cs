/*
 * Data source used by Brain. The base CreateDataPool only resets DataIndex to zero, and Setup and
 * ChangeTopic do nothing.
 */
using UnityEngine;
namespace Backend
{
    [System.Serializable]
    public class DataFactory : ScriptableObject
    {
        protected int DataIndex = 0;
        protected const int MAX_NUMBER = 50;


        public virtual void Setup()
        {

        }

        public virtual void CreateDataPool()
        {
            DataIndex = 0;
        }

        public virtual void ChangeTopic()
        {

        }
    }
}
