// Delegates of PBInfo's static events (PBInfo.onOrientationChanged, PBInfo.onResumeAfterPause).
public delegate void OnOrientationChanged();
/// <summary>
/// Parameterless: handlers get no orientation or pause details.
/// </summary>
public delegate void OnResumeAfterPause();
