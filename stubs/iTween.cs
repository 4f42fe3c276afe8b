// Stand-in for the iTween animation add-on: the stand-in engine draws nothing, so a tween animates nothing; each one asked for is kept in played.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }
	public enum LoopType { none }

	public static readonly List<(string, GameObject, Hashtable)> played = new();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashTable = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hashTable.Add(args[i], args[i + 1]);
		return hashTable;
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		played.Add(("RotateBy", target, args));
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		played.Add(("FadeTo", target, args));
	}
}
