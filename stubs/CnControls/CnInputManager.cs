// Stand-in for the touch-controls asset: buttons and axes are the input that the host feeds the engine stand-in.
namespace CnControls
{
	public static class CnInputManager
	{
		public static bool GetButtonDown(string name) => UnityEngine.Engine.pressed.Contains(name);

		public static float GetAxis(string name) => UnityEngine.Engine.axes.TryGetValue(name, out float value) ? value : 0;
	}
}
