// Stand-ins for two editor plug-ins the scenes use: 2D Toolkit's tk2dButton (its click reaches the
// script as a message, sent by the host) and 2DxFX's _2dxFX_Jelly wobble effect. The scripts only
// switch them on and off, so they keep that state and draw nothing.
using UnityEngine;

public class tk2dButton : Behaviour { }

public class _2dxFX_Jelly : Behaviour { }
