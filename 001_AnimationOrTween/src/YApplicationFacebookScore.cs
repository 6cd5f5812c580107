using UnityEngine;

/// <summary>
/// The app a Facebook score belongs to (the "application" of a score). Nothing reads its fields,
/// so none are kept.
/// </summary>
public class YApplicationFacebookScore
{
}
