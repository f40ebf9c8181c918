/*
 * Turns its object by 90 degrees about y with iTween at random intervals of 4 to 11 seconds,
 * always in one direction chosen once in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class MazeBlockRotate : MonoBehaviour 
{
	private float rotateAnglePositive;
	private float rotateAngleNegative;
	private Vector3 rotateVector;

	private int rotateTime;
	private float timer;
	
	private int minTime;
	private int maxTime;

	private int angleDetectorParameter;	
	
	public MazeBlockRotate()
	{
		rotateAnglePositive = 90f;
		rotateAngleNegative = -90f;

		rotateTime = 1;

		minTime = 4;
		maxTime = 12;
		
		angleDetectorParameter = 1;
	}
	
	public virtual void Start()
	{
		rotateVector = Vector3.zero;
		rotateVector.y =  rotateAnglePositive;

		
		// With the defaults this is (12 - 4) / 2 + 4 = 8. Random.Range with ints leaves out the
		// maximum, so 8 to 11 picks +90 and 4 to 7 picks -90, an even split.
		angleDetectorParameter = ((maxTime - minTime) / 2) + minTime;


		rotateTime = UnityEngine.Random.Range(minTime, maxTime);




		if (rotateTime >= angleDetectorParameter) 
		{
			rotateVector.y =  rotateAnglePositive;
		}
		else
		{
			rotateVector.y =  rotateAngleNegative;
		}
		
		doRotate();
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;
		
		if (timer > rotateTime)
		{
			doRotate();
			timer = 0;
		}
	}

	
	public virtual void doRotate()
	{
		// A fresh interval is drawn on every turn, so the value drawn in Start only decides the
		// direction.
		rotateTime = UnityEngine.Random.Range(minTime, maxTime);

		
		float angle = rotateVector.y;
		
		
		iTween.RotateAdd(gameObject, 
		                 iTween.Hash(
			
			"y",										angle,
			"easetype",                                 "linear"
			
			)		
		);
	}	
}
