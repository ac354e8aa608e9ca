/*
 * Answer of GetSharedMediaWithMeDetail, holding the same two paged item types as
 * MyMusicDetailViewModel.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class SharedMediaDetailViewModel
    {
        public CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>> SoundCloudShared { get; set; }
        public CommonPagingResultContainer<List<MyMusicYouTubeViewModel>> VideoShared { get; set; }
    }
}
