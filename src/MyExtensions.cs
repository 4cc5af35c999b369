/*
 * Extension helpers that count words separated by spaces, periods or question marks, and start a
 * coroutine from a factory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MyExtensions
{
	public static int WordCount(this String str)
	{
		return str.Split(new char[] { ' ', '.', '?' }, System.StringSplitOptions.RemoveEmptyEntries).Length;
	}

	public static void DoTask1(this MonoBehaviour sender, Func<IEnumerator> action)
	{
		sender.StartCoroutine (action());
	}
}
