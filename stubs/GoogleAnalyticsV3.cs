// Stand-in for the analytics plug-in's component, which shibePlayer holds and nothing calls.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour { }
