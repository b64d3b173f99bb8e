/*
 * Asset holding an array of CodeBreakerVar entries, with no logic.
 */
using UnityEngine;
[System.Serializable]

public class CodeBreakerConfig : ScriptableObject {

    public CodeBreakerVar[] CodeBreakerVars;
    

}
