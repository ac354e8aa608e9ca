/*
 * Band operations for the service: each method hands its arguments unchanged to the one BandDAL
 * built in the constructor and returns the DAL's CommonServiceResponse as it comes back, so
 * results, paging and error codes are all decided there. Paged lists take a
 * CommonPagingFilterRequest whose filter type varies by call (string, BandFilterRequest or
 * ModuleIdRequestModel) and answer with a CommonPagingResultContainer. Beyond the DAL instance no
 * state is kept between calls, and no method checks its request for null before passing it on.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Band;
using PrivoRo.Models.Band;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;

namespace PrivoRo.BusinessLayer.Band
{
    public class BandBL
    {
        /// <summary>
        /// Created once per BandBL in the constructor; every method below reads it and none
        /// replaces it.
        /// </summary>
        private BandDAL _BandDAL;

        public BandBL()
        {
            _BandDAL = new BandDAL();
        }

        /// <summary>
        /// The category tree takes no user id and no filter, unlike the subcategory calls below.
        /// </summary>
        public CommonServiceResponse<List<BandCategoryViewModel>> GetBandCategorySubCategoryList()
        {
            return _BandDAL.GetBandCategorySubCategoryList();
        }

        /// <summary>
        /// Both subcategory calls take the same FilterSubCategoryList and user id; this one and the
        /// search below differ only in the DAL method they reach.
        /// </summary>
        public CommonServiceResponse<List<BandSubCategoryViewModel>> GetBandAllSubCategoryOfCategoryList(FilterSubCategoryList _Request, long UserId)
        {
            return _BandDAL.GetBandAllSubCategoryOfCategoryList(_Request, UserId);
        }

        public CommonServiceResponse<List<BandSubCategoryViewModel>> SearchBandSubCategoryList(FilterSubCategoryList _Request, long UserId)
        {
            return _BandDAL.SearchBandSubCategoryList(_Request, UserId);
        }

        /// <summary>
        /// The caller's own bands, paged with a plain string filter, while the favorite and
        /// thumbnail searches take a BandFilterRequest.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _BandDAL.GetUserBandList(_Request, UserId);
        }

        /// <summary>
        /// Answers with a long from the DAL rather than a bool; IPAddress is passed only by this
        /// call and AddBandToFavoriteList.
        /// </summary>
        public CommonServiceResponse<long> AddBandDetail(BandDetailViewModel _Request, long UserId, string IPAddress)
        {
            return _BandDAL.AddBandDetail(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> UpdateBandDetail(BandDetailViewModel _Request, long UserId)
        {
            return _BandDAL.UpdateBandDetail(_Request, UserId);
        }

        /// <summary>
        /// Deletion and the other id-based calls name the band through a ModuleIdRequestModel.
        /// </summary>
        public CommonServiceResponse<bool> DeleteBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _BandDAL.DeleteBandDetail(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakeBandPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _BandDAL.MakeBandPublishUnPublish(_Request, UserId);
        }

        /// <summary>
        /// Shares its request and result types with GetUserBandList; the two differ only in the DAL
        /// method called.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandMemberList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _BandDAL.GetUserBandMemberList(_Request, UserId);
        }

        public CommonServiceResponse<bool> RemoveFromBandMemberList(ModuleIdRequestModel _Request, long UserId)
        {
            return _BandDAL.RemoveFromBandMemberList(_Request, UserId);
        }

        /// <summary>
        /// Images are paged with the band named in the filter's ModuleIdRequestModel;
        /// GetBandImagesList below takes the same request shape but calls a separate DAL method.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetUserBandImagesList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _BandDAL.GetUserBandImagesList(_Request, UserId);
        }

        /// <summary>
        /// Like AddBandDetail, returns a long and forwards the caller's IPAddress; the removal
        /// below answers a bool and takes none.
        /// </summary>
        public CommonServiceResponse<long> AddBandToFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            return _BandDAL.AddBandToFavoriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> RemoveBandFromFavoriteList(ModuleIdRequestModel _Request, long UserId)
        {
            return _BandDAL.RemoveBandFromFavoriteList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserFavoriteBandList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _BandDAL.GetUserFavoriteBandList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchFavoriteBandList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            return _BandDAL.SearchFavoriteBandList(_Request, UserId);
        }

        /// <summary>
        /// Thumbnail lists return the shorter BandBasicDetailViewModel, as the favorite lists do,
        /// while the user and member lists return BandDetailViewModel.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetBandThumbnailViewList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            return _BandDAL.GetBandThumbnailViewList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchBandThumbnailViewList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            return _BandDAL.SearchBandThumbnailViewList(_Request, UserId);
        }

        /// <summary>
        /// Both single-band reads, this one and GetLastVisitBandDetail, take a ModuleIdRequestModel
        /// and return one BandDetailViewModel.
        /// </summary>
        public CommonServiceResponse<BandDetailViewModel> GetBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _BandDAL.GetBandDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetBandImagesList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _BandDAL.GetBandImagesList(_Request, UserId);
        }

        public CommonServiceResponse<BandDetailViewModel> GetLastVisitBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _BandDAL.GetLastVisitBandDetail(_Request, UserId);
        }

        /// <summary>
        /// The _RedeemBeat variant shares GetUserBandList's request shape but returns
        /// BandBasicDetailViewModel items.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserBandList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _BandDAL.GetUserBandList_RedeemBeat(_Request, UserId);
        }
    }
}
