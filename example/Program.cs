using UnityEngine;

public static class Program {
	public static void Main() {
		Engine.levelCount = 1;
		Engine.BuildScene = index => { };
		Engine.Load(0);
	}
}
