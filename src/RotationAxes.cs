/// <summary>
/// Which drags MouseLock turns the view with: both, sideways only or up and down only.
/// </summary>
public enum RotationAxes { MouseXAndY, MouseX, MouseY }
