// Stand-in for AutoStretchSprite, a third-party utility that stretches a sprite to the screen: that is the
// renderer's work, which is not rebuilt here, so it does nothing.
using UnityEngine;

public class AutoStretchSprite : MonoBehaviour { }
