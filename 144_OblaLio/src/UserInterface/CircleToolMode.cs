namespace OblaLio.UserInterface {
  /// <summary>
  /// What the circle tool draws: normal circles or construction circles.
  /// </summary>
  internal enum CircleToolMode {
    Normal,
    Construction
  }
}
