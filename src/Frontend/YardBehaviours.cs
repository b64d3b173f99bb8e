using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
    /// <summary>
    /// The yard of the branching-path flag mini game: a path runs down the rows, taking the
    /// branches, to one of the flags at the bottom. A right answer walks the runner down the path
    /// to its flag; the result shows the path.
    /// </summary>
    public class YardBehaviours : MonoBehaviour
    {
        public Image[] Flags;
        public GameObject[] Branches;
        public GameObject Runner;
        public GameObject PathObject;
        public float StepTime = 0.15f;

        private List<Vector2> movePath;

        /// <summary>
        /// rowCount flags are shown, with the branches of the set; movePath is the path, as local
        /// points, from the start to the correct flag (correctIndex).
        /// </summary>
        public void Setup(int rowCount, List<int> branchs, List<Vector2> movePath, List<Sprite> flags, int correctIndex)
        {
            this.movePath = movePath;
            for (int i = 0; i < Flags.Length; i++)
            {
                Flags[i].gameObject.SetActive(i < rowCount);
                if (i < rowCount)
                {
                    Flags[i].sprite = flags[i];
                }
            }
            for (int i = 0; i < Branches.Length; i++)
            {
                Branches[i].SetActive(branchs.Contains(i));
            }
            PathObject.SetActive(false);
            LeanTween.cancel(Runner);
            Runner.transform.localPosition = movePath[0];
        }

        public void CorrectDestination()
        {
            Runner.transform.localPosition = movePath[0];
            for (int i = 1; i < movePath.Count; i++)
            {
                LeanTween.moveLocal(Runner, movePath[i], StepTime).setDelay((i - 1) * StepTime);
            }
        }

        public void WrongDestination()
        {
            LeanTween.moveLocalX(Runner, Runner.transform.localPosition.x + 10f, 0.05f).setLoopPingPong(2);
        }

        public void ShowResult()
        {
            PathObject.SetActive(true);
        }
    }
}
