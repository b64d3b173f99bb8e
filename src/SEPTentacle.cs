/*
 * Tentacle whose Start override is empty and skips base.Start; its Update is empty too.
 */
using UnityEngine;
using OlderScene;

public class SEPTentacle : Tentacle
{
	public override void Start()
	{
	}

	private void Update()
	{
	}
}
