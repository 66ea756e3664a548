// Stand-in for Rewired.Joystick (Rewired input package): a gamepad; the host attaches none, so no Joystick is ever made.
using System;

namespace Rewired
{
    public class Joystick : Controller
    {
        public Guid hardwareTypeGuid { get; internal set; }
    }
}
