namespace elmeTia
{
    /// <summary>
    /// Systemy InsERT, dla których wybierany jest podmiot (Cl_Wspolna.WybierzPodmiot).
    /// </summary>
    public enum InsertSystem
    {
        Subiekt
    }
}
