/*
 * Starts the object's attached legacy Animation component playing in a loop, when one exists.
 */
using UnityEngine;
using System;

[Serializable]
public class AnimationLooper : MonoBehaviour 
{
	public virtual void Start()
	{
		if (animation != null)
		{
			animation.wrapMode = WrapMode.Loop;
			animation.Play();
		}
	}
}
