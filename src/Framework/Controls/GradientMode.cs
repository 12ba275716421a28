namespace Framework.Controls
{
  /// <summary>
  /// Defines various modes to gradient.
  /// </summary>
  public enum GradientMode
  {
    /// <summary>
    /// Plain modes run edge to edge, while the center modes mirror about the midpoint.
    /// </summary>
    Vertical,

    /// <summary>
    /// The gradient center point will be vertical-center of the control.
    /// </summary>
    VerticalCenter,

    Horizontal,

    /// <summary>
    /// The gradient center point will be horizontal-center of the control.
    /// </summary>
    HorizontalCenter,

    /// <summary>
    /// The gradient center point will be center of the control.
    /// </summary>
    Diagonal
  }
}
