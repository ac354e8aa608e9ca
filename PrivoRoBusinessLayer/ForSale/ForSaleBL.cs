/*
 * Equipment listed for sale: each method forwards to the ForSaleDAL built in the constructor and
 * returns its response unchanged, with no checks of its own. User ids are typed Int64, the same
 * type as long in the other business classes, which is what the System using is for. Equipment is
 * read in paged lists whose filter is an EquipmentFilterRequest, a ModuleIdRequestModel or a
 * string depending on the call, and single items are named by a ModuleIdRequestModel.
 */
using System;
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.ForSale;
using PrivoRo.Models.Common;
using PrivoRo.Models.ForSale;

namespace PrivoRo.BusinessLayer.ForSale
{
    public class ForSaleBL
    {
        private ForSaleDAL _ForSaleDAL;

        public ForSaleBL()
        {
            _ForSaleDAL = new ForSaleDAL();
        }

        /// <summary>
        /// The service's name for the category tree; the DAL calls it GetForSaleCategorySubCategoryList.
        /// </summary>
        public CommonServiceResponse<List<ForSaleCategoryViewModel>> GetForSaleSubCategorySubCategoryList()
        {
            return _ForSaleDAL.GetForSaleCategorySubCategoryList();
        }

        /// <summary>
        /// The user's own list and the two buy-it lists share EquipmentFilterRequest paging and
        /// differ only in the DAL method called.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetUserEquipmentList(_Request, UserId);
        }

        /// <summary>
        /// Adding forwards IPAddress and returns an Int64 from the DAL; UpdateEquipment reuses
        /// AddUpdateEquipmentViewModel and also returns Int64, not the bool other updates return.
        /// </summary>
        public CommonServiceResponse<Int64> AddEquipment(AddUpdateEquipmentViewModel _Request, Int64 UserId, string IPAddress)
        {
            return _ForSaleDAL.AddEquipment(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<Int64> UpdateEquipment(AddUpdateEquipmentViewModel _Request, Int64 UserId)
        {
            return _ForSaleDAL.UpdateEquipment(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakeEquipmentPublishUnPublish(MakePublishUnPublishRequest _Request, Int64 UserId)
        {
            return _ForSaleDAL.MakeEquipmentPublishUnPublish(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentList(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetBuyItEquipmentList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentListFilter(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetBuyItEquipmentListFilter(_Request, UserId);
        }

        /// <summary>
        /// Description and other details are separate reads of one item, answering a string and an
        /// EquipmentOtherDetialViewModel.
        /// </summary>
        public CommonServiceResponse<string> GetEquipmentDescription(ModuleIdRequestModel _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetEquipmentDescription(_Request, UserId);
        }

        public CommonServiceResponse<EquipmentOtherDetialViewModel> GetEquipmentOtherDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetEquipmentOtherDetail(_Request, UserId);
        }

        /// <summary>
        /// The filter is a ModuleIdRequestModel; the caller's UserId goes to the DAL separately.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetAllEquipmentOfSeller(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetAllEquipmentOfSeller(_Request, UserId);
        }

        /// <summary>
        /// Adding a favourite returns an Int64 and takes IPAddress; removing answers a bool and
        /// does not.
        /// </summary>
        public CommonServiceResponse<Int64> AddEquipmentToFavouriteList(ModuleIdRequestModel _Request, Int64 UserId, string IPAddress)
        {
            return _ForSaleDAL.AddEquipmentToFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> RemoveEquipmentFromFavouriteList(ModuleIdRequestModel _Request, Int64 UserId)
        {
            return _ForSaleDAL.RemoveEquipmentFromFavouriteList(_Request, UserId);
        }

        /// <summary>
        /// Favourites and the _RedeemBeat list take a plain string filter.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetFavouriteEquipmentList(CommonPagingFilterRequest<string> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetFavouriteEquipmentList(_Request, UserId);
        }

        /// <summary>
        /// Returns one EquipmentViewModel, the same item type the lists page through.
        /// </summary>
        public CommonServiceResponse<EquipmentViewModel> GetLastVisitEquipmentDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetLastVisitEquipmentDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList_RedeemBeat(CommonPagingFilterRequest<string> _Request, Int64 UserId)
        {
            return _ForSaleDAL.GetUserEquipmentList_RedeemBeat(_Request, UserId);
        }
    }
}
