// Stand-in for the engine's standard camera script that follows a target; there is no rendering here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
