namespace OblaLio
{
    /// <summary>
    /// Classifies a face for the panel; a round face that is no true fillet is a Setback, and
    /// anything not a fillet, chamfer or setback is Other.
    /// </summary>
    public enum FaceType
    {
        Fillet,
        Chamfer,
        Other,
        Setback
    }
}
