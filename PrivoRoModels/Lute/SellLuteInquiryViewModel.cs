namespace PrivoRo.Models.Lute
{
    public class SellLuteInquiryViewModel
    {
    }
}
