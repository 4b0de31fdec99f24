using System;
using UnityEngine;
using Xunit;

public class FlightTests
{
	[Fact]
	public void Debug1()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		Console.WriteLine("HP " + (TagMgr.AirPlaneHP != null) + " inGame " + TagMgr.GameUIMgr.inGame.activeSelf);
		foreach (var c in TagMgr.GameUIMgr.inGame.GetComponents<MonoBehaviour>()) Console.WriteLine(c.GetType().Name);
	}
}
