namespace PrivoRo.Models.Beats
{
    /// <summary>
    /// The beats balance and unseen notification count shown with the user's profile.
    /// </summary>
    public class BeatsAndNotificationDetailViewModel
    {
        public float TotalEarnedBeats { get; set; }
        public float TotalSpendBeats { get; set; }
        public float BeatsBalance { get; set; }
        public int UnseenNotificationCount { get; set; }
    }
}
