/*
 * On enable, turns emission off for every particle system on this object and its children. One
 * frame later it turns emission back on and plays them all again.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {

	ParticleSystem[] systems;
	void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(var ps in systems)
			ps.enableEmission = false;
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		yield return null;
		foreach(var ps in systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
