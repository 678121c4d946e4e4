/*
 * Holds the scene's _GameScript reference so button scripts can reach it through one object.
 */
using UnityEngine;

public class AllRefrence : MonoBehaviour {
	
	public _GameScript ScriptOfGame;
}
