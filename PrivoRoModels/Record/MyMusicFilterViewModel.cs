/*
 * Filter of the my-music and shared-with-me list operations, holding only SharedId.
 */
namespace PrivoRo.Models.Record
{
    public class MyMusicFilterViewModel
    {
        public long SharedId { get; set; }
    }
}
