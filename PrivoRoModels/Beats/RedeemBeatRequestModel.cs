namespace PrivoRo.Models.Beats
{
    /// <summary>
    /// Spends beats on promoting an item: RedeemBeatMasterId names the redeem offer (its module
    /// and price), ItemToPromote the id of the user's item the offer is applied to.
    /// </summary>
    public class RedeemBeatRequestModel
    {
        public int RedeemBeatMasterId { get; set; }
        public string ItemToPromote { get; set; }
    }
}
