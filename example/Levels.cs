// The app's six levels, built as their scenes would hold them.
using UnityEngine;

public static class Levels
{
	public static void Register() {
	}
}
