/*
 * Answer of GetMyMusicDetail: one paged SoundCloud list and one paged YouTube list, the item types
 * that the two separate my-music list operations page.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class MyMusicDetailViewModel
    {
        public CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>> MyMusicSoundCloud { get; set; }
        public CommonPagingResultContainer<List<MyMusicYouTubeViewModel>> MyMusicVideo { get; set; }
    }
}
