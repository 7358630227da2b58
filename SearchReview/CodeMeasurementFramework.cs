namespace SearchReview
{
    #region RiCalCompoundEventHandler

    // Handler for RiCal compound events
    public delegate void RiCalCompoundEventHandler(object sender, RiCalCompoundEventArgs e);
    #endregion RiCalCompoundEventHandler
}
