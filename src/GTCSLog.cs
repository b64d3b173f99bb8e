using UnityEngine;

public class GTCSLog : Log
{
}
