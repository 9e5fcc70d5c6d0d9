// Stand-in for the engine's standard camera script that looks at a target; there is no rendering here.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour { }
