/*
 * Yields path points forever, going back and forth along the array: three points give 0,1,2,1,0,1
 * and so on. A single point repeats forever, and a null or empty array yields nothing. The gizmo
 * draws each segment between points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PathDefinition : MonoBehaviour {

	public Transform[] Points;

	public IEnumerator<Transform> GetPathEnumerator()
	{//first check if exists
		if (Points == null || Points.Length < 1)
				yield break;



		int direction = 1;
		int index= 0;


		while(true){//loop forever
			
			yield return Points[index];

			if (Points.Length == 1)
				continue;

			if (index <=0 )
				direction = 1;
			else if(index >= Points.Length -1)
				direction = -1;

			index = index + direction;

		}

	}

	public void  OnDrawGizmos()
	{
		if (Points == null || Points.Length < 2)
			return;

		for(int i= 1; i<Points.Length; i++){

			Gizmos.DrawLine (Points [i-1].position, Points [i].position);



		}
	}




}
