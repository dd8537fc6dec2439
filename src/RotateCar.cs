/*
 * Component whose Update and Main both have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class RotateCar : MonoBehaviour{
    public void Update()
	{
		
	}
	public void Main(){}
}
