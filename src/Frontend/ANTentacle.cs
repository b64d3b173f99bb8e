/*
 * Math tentacle variant that adds nothing; all its behaviour comes from MathTentacle.
 */
using UnityEngine;
using UnityEngine.UI;


using Frontend;

namespace Frontend
{
public class ANTentacle : MathTentacle
{
    
}
}
