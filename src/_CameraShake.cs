using UnityEngine;
using ThinksquirrelSoftware.Utilities;

//Note: This file is just a blank subclass of the CameraShake class
[AddComponentMenu ("Utilities/Camera Shake")]
public class _CameraShake : ThinksquirrelSoftware.Utilities.CameraShake {

} // Blank class derivitive to subclass this utility script without name conflicts
