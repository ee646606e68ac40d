namespace OblaLio
{
    /// <summary>
    /// Classifies a face for the panel; anything not a fillet or chamfer is Other.
    /// </summary>
    public enum FaceType
    {
        Fillet,
        Chamfer,
        Other
    }
}
