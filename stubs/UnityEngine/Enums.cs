// Stand-in for Unity's enums ScaleMode, CollisionDetectionMode, TouchPhase and iPhoneTouchPhase, written for this project.
namespace UnityEngine
{
    public enum ScaleMode { StretchToFill = 0 }

    // 0 (Unity's Discrete) is the unnamed default.
    public enum CollisionDetectionMode { ContinuousDynamic = 2 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
