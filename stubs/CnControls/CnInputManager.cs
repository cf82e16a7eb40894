// Stand-in for the CN Controls joystick package's input manager: reads the engine stand-in's Input axis of that name.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => Input.GetAxis(axisName);
    }
}
