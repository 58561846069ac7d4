/*
 * Four directions a triangle can point: up, down, left or right.
 */
namespace DeviceUtilityLibrary.GUI
{
	public enum TriangleOrientation
	{
		UP,
		DOWN,
        LEFT,
		RIGHT
	}
}
