namespace PrivoRo.Services
{
    using PrivoRo.Models.Band;
    using PrivoRo.Models.Common;
    using PrivoRo.Models.ForSale;
    using PrivoRo.Models.Media;
    using PrivoRo.Models.User;
    using HttpMultipartParser;
    using NLog;
    using System.IO;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// PrivoRo Service contract to hold all the API signatures.
    /// </summary>
    public partial class CMService : ICMService
    {
        #region WebService functions

        /// <summary>
        /// This function is a public service of CMService which is used to search Users
        /// </summary>
        /// <param name="_Request">Search text with paging filter</param>
        /// <returns>List of Users</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> SearchUser(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> _response = new CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>>();
            // Only a Result greater than zero counts as a valid token; zero or a negative value
            // takes the error branch. Result_value then holds the user id that every data call
            // receives.
            CommonServiceResponse<long> _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The user id comes from the token, never from the request, so a client cannot act
                // or search as another user.
                return _UserBL.SearchUser(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                // The error code and text are copied from the token check result, so the client
                // sees why its token was rejected. This branch reads Error_value and so relies on
                // it being set whenever Result is not positive.
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
                return _response;
            }
        }

        /// <summary>
        /// This function is used to delete user account
        /// </summary>
        /// <param name="_Request">AuthenticationToken</param>
        /// <returns>Boolean value which represent whether user account successfully deleted or not</returns>
        public CommonServiceResponse<bool> DeleteAccount(CommonServiceRequestWithToken<string> _Request)
        {
            // The token goes straight to the user layer, so the token check for this call happens
            // there, not in this method as it does for the other endpoints.
            return this._UserBL.DeleteAccount(_Request.AuthenticationToken);
        }

        /// <summary>
        /// This function is used to get Category and SubCategory list of For Sale Module
        /// </summary>
        /// <param name="_Request">_Request</param>
        /// <returns>List of Category and SubCategory list of For Sale Module</returns>
        public CommonServiceResponse<List<ForSaleCategoryViewModel>> GetForSaleSubCategorySubCategoryList(CommonServiceRequestWithToken<int> _Request)
        {
            var _response = new CommonServiceResponse<List<ForSaleCategoryViewModel>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The category list does not depend on the caller, so no user id is passed on. The
            // token is still required.
            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetForSaleSubCategorySubCategoryList();
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            // Only reached on a failed token check. On success the method returns the business
            // layer's response directly.
            return _response;
        }

        /// <summary>
        /// This function is used to get the equipment list of an user
        /// </summary>
        /// <param name="_Request">Contains UserID and pagingFilterRequest as a parameter</param>
        /// <returns>Returns the list of equipment of an user with paging</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetUserEquipmentList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function is used to add equipment details.
        /// </summary>
        /// <param name="_Request">Contains equipment details</param>
        /// <returns>Returns the id of the detail added.</returns>
        public CommonServiceResponse<long> AddEquipment(CommonServiceRequestWithToken<AddUpdateEquipmentViewModel> _Request)
        {
            var _response = new CommonServiceResponse<long>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The client address is recorded with the new equipment. The id of the new record
                // comes back in the response.
                return this._ForSaleBL.AddEquipment(_Request.RequestParam, _UserID.Result_value, GetClientAddress());
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function updates the equipment detail.
        /// </summary>
        /// <param name="_Request">Contains the equipment detail with equipment id to be updated</param>
        /// <returns>Returns the boolean value depending upon the result of update operation.</returns>
        public CommonServiceResponse<long> UpdateEquipmentDetail(CommonServiceRequestWithToken<AddUpdateEquipmentViewModel> _Request)
        {
            var _response = new CommonServiceResponse<long>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The user id from the token goes along, so the update is made on behalf of the
                // signed-in user and not of an id named in the request.
                return this._ForSaleBL.UpdateEquipment(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the new image id and also create the entry for image url and then updates the server and database based on the result of update operation.
        /// </summary>
        /// <param name="ImageContent">Image Content</param>
        /// <returns></returns>
        public CommonServiceResponse<MediaViewModel> UploadEquipmentImage(Stream ImageContent)
        {
            logger.Info("Mobile Service UploadEquipmentImage function called.");
            logger.Info("Image Content: " + ImageContent);
            var _response = new CommonServiceResponse<MediaViewModel>();

            try
            {
                // The numbered log lines mark how far the parse got, so a failure can be placed
                // between two markers in the log.
                logger.Info("1");
                // The body arrives as a raw multipart stream rather than a typed request, so the
                // token and the other fields have to be read out of the form before anything can
                // be checked.
                MultipartFormDataParser _fileParser = new MultipartFormDataParser(ImageContent);

                logger.Info("parameter start");
                foreach (var p in _fileParser.Parameters)
                {
                    // The token is masked here so it never reaches the log in plain text, while
                    // every other form field is logged as sent.
                    logger.Info("parameter: " + p.Name + " : " + (string.Equals(p.Name, "authenticationtoken", StringComparison.OrdinalIgnoreCase) ? "***" : p.Data));
                }
                logger.Info("parameter end");

                logger.Info("Parser: " + _fileParser.Parameters);
                // First() throws when the form carries no file part. The catch below turns that
                // into error 101 with "Error in uploading media.".
                logger.Info("Parser File: " + _fileParser.Files.First());

                logger.Info("2");
                var AuthenticationToken = _fileParser.GetParameterValue("authenticationtoken");
                logger.Info("3");
                var EquipmentID = _fileParser.GetParameterValue("equipmentid");
                logger.Info("4");
                var ImageIndex = _fileParser.GetParameterValue("index");
                logger.Info("5");
                var Primary = _fileParser.GetParameterValue("primary");
                logger.Info("6");

                logger.Info("AuthenticationToken present: " + !string.IsNullOrEmpty(AuthenticationToken));
                logger.Info("EquipmentID: " + EquipmentID);
                logger.Info("ImageIndex: " + ImageIndex);
                logger.Info("Primary: " + Primary);

                // Only the first file part is used; any further files in the same request are
                // ignored.
                FilePart _FilePartImage = _fileParser.Files.First();
                logger.Info("7");
                var FileName = _FilePartImage.FileName;
                logger.Info("8");
                var ContentType = _FilePartImage.ContentType;
                logger.Info("9");
                var FileContent = _FilePartImage.Data;
                logger.Info("10");

                // The stream is read into bytes before the token check, so an upload with an
                // invalid token is still read in full.
                var _value = ToByteArray(FileContent);
                logger.Info("11");

                logger.Info("ContentType: " + ContentType);
                logger.Info("File Content: " + _value);
                logger.Info("File Name: " + FileName);

                // The token is checked only after the whole form has been parsed, because it
                // travels inside the multipart body. Any parse failure before this point ends in
                // the generic error 101 below, not in an authentication error.
                var _AuthenticationToken = _UserBL.IsAuthenticationTokenValid(AuthenticationToken);

                if (_AuthenticationToken.Result > 0)
                {
                    // Set Properties
                    UploadMediaRequest _request = new UploadMediaRequest();
                    _request.FileName = FileName;
                    _request.FileContents = _value;
                    _request.Module = CMModules.EQUIPMENT;
                    // Module, gallery type and media type are fixed here, so this endpoint can
                    // only attach images to For Sale equipment, whatever the client sends.
                    _request.GalleryType = GalleryType.For_Sale;
                    // Convert.ToInt64 returns 0 for a missing (null) field and throws
                    // FormatException for text that is not a number. An exception is caught below
                    // and reported as error 101.
                    _request.ModuleId = Convert.ToInt64(EquipmentID);
                    _request.TypeOfMedia = MediaType.IMAGE;
                    _request.ContentType = ContentType;
                    // The user id taken from the token, not one from the form, becomes the owner
                    // of the upload. The client address goes along with it.
                    _response = this._MediaBL.UpdateMultipleMediaType(_request, _AuthenticationToken.Result_value, GetClientAddress());
                }
                else
                {
                    _response.Result = 0;
                    _response.Error_value = new CommonCustomError
                    {
                        ErrorCode = _AuthenticationToken.Error_value.ErrorCode,
                        ErrorText = _AuthenticationToken.Error_value.ErrorText
                    };
                    return _response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading media."
                };
            }

            // This path is reached on success, with the media layer's response, or after an
            // exception, with error 101. An invalid token returns earlier.
            return _response;
        }

        /// <summary>
        /// This fucntion makes the equipment publish or unpublish.
        /// </summary>
        /// <param name="_Request">It contains the module id and boolean to make the equipment publish or not</param>
        /// <returns></returns>
        public CommonServiceResponse<bool> UpdateEquipmentPublishDetail(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            var _response = new CommonServiceResponse<bool>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The module is forced to EQUIPMENT whatever the client sent, so this endpoint can
                // only change the published state of equipment.
                _Request.RequestParam.Module = CMModules.EQUIPMENT;
                return this._ForSaleBL.MakeEquipmentPublishUnPublish(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function deletes the equipment detail from server.
        /// </summary>
        /// <param name="_Request">Contains the module id and module name.</param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteEquipment(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<bool>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The module is overwritten with EQUIPMENT before the shared delete runs, so a
                // caller cannot use this endpoint to delete a record of another module by sending
                // a different module value.
                _Request.RequestParam.Module = CMModules.EQUIPMENT;
                return this._CommonActivitiesBL.DeleteModuleDetail(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function deletes the equipment image.
        /// </summary>
        /// <param name="_Request">Contains the media id</param>
        /// <returns>Returns boolean depending upon the result of the delete operation performed.</returns>
        public CommonServiceResponse<bool> DeleteEquipmentImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request)
        {
            var _response = new CommonServiceResponse<bool>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The whole list of media ids is passed on in one call, together with the user id
                // from the token.
                return this._MediaBL.DeleteMediaDetail(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the list of equipment which is for sale currently.
        /// </summary>
        /// <param name="_Request">Contains the paging filter request</param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The same paging and filter request type is used by the plain and the filtered
                // Buy It list. Only the ForSale method that is called differs.
                return this._ForSaleBL.GetBuyItEquipmentList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the list of equipment depending upon the filter condition.
        /// </summary>
        /// <param name="_Request">Contains the Equipment filter.</param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentListFilter(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetBuyItEquipmentListFilter(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the equipment description detail
        /// </summary>
        /// <param name="_Request">Contains the eqiupment id</param>
        /// <returns>Returns the string which contains description details.</returns>
        public CommonServiceResponse<string> GetEquipmentDescription(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<string>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetEquipmentDescription(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the equipment other detail.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<EquipmentOtherDetialViewModel> GetEquipmentOtherDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<EquipmentOtherDetialViewModel>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetEquipmentOtherDetail(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets all the equipment of an seller.
        /// </summary>
        /// <param name="_Request">Contains the moudle id of the user</param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetAllEquipmentOfSeller(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The seller comes from RequestParam, and the signed-in user's id is passed
                // separately, so a user may list the gear of someone else.
                return this._ForSaleBL.GetAllEquipmentOfSeller(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function adds equipment detail to favourite list of an user.
        /// </summary>
        /// <param name="_Request">Contains the module id of equipment</param>
        /// <returns>Returns the id of the favourite table.</returns>
        public CommonServiceResponse<long> AddEquipmentToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<long>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // Adding a favourite records the client address, like AddEquipment does.
                return this._ForSaleBL.AddEquipmentToFavouriteList(_Request.RequestParam, _UserID.Result_value, GetClientAddress());
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function removes the equipment from user favourite list.
        /// </summary>
        /// <param name="_Request">Contains the module where responseId(DocSetID) to be deleted.</param>
        /// <returns>Returns the boolean depending upon the result of the operation.</returns>
        public CommonServiceResponse<bool> RemoveEquipmentFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<bool>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The entry to remove is named in RequestParam, and the owner comes from the
                // token.
                return this._ForSaleBL.RemoveEquipmentFromFavouriteList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets all equipment detail of favourite equipment of an user.
        /// </summary>
        /// <param name="_Request">Contains the authentication token and paging filter request</param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetFavouriteEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._ForSaleBL.GetFavouriteEquipmentList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function gets the last visit equipment detail of an user.
        /// </summary>
        /// <param name="_Request">Contains the authentication token and module id</param>
        /// <returns></returns>
        public CommonServiceResponse<EquipmentViewModel> GetLastVisitEquipmentDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<EquipmentViewModel>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The result belongs to the signed-in user, because the user id is taken from the
                // token and not from the request.
                return this._ForSaleBL.GetLastVisitEquipmentDetail(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function is used to get all the Band category and sub category with type
        /// </summary>
        /// <returns>returns all the band category</returns>
        public CommonServiceResponse<List<BandCategoryViewModel>> GetBandCategorySubCategoryList(CommonServiceRequestWithToken<string> _Request)
        {
            var _Context = this.GetClientAddress();
            var _response = new CommonServiceResponse<List<BandCategoryViewModel>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // Like the For Sale categories, the band category list does not depend on the
                // caller. The token is checked only as a gate.
                return this._BandBL.GetBandCategorySubCategoryList();
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// Returns the sub categories of one band category named in FilterSubCategoryList, after
        /// the same token check as the other endpoints.
        /// </summary>
        public CommonServiceResponse<List<BandSubCategoryViewModel>> GetBandAllSubCategoryOfCategoryList(CommonServiceRequestWithToken<FilterSubCategoryList> _Request)
        {
            var _response = new CommonServiceResponse<List<BandSubCategoryViewModel>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._BandBL.GetBandAllSubCategoryOfCategoryList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }


        /// <summary>
        /// This function is used to search sub category by sub category title.
        /// </summary>
        /// <returns>returns the list of sub category by matching sub category title</returns>
        public CommonServiceResponse<List<BandSubCategoryViewModel>> SearchBandSubCategoryList(CommonServiceRequestWithToken<FilterSubCategoryList> _Request)
        {
            var _response = new CommonServiceResponse<List<BandSubCategoryViewModel>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The search text travels in FilterSubCategoryList, the same request type used for
                // listing sub categories by category.
                return this._BandBL.SearchBandSubCategoryList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function is used to get last visit band detail.
        /// </summary>
        /// <param name="_Request">It contains the module id</param>
        /// <returns>Returns the band detail</returns>
        public CommonServiceResponse<BandDetailViewModel> GetLastVisitBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var _response = new CommonServiceResponse<BandDetailViewModel>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                return this._BandBL.GetLastVisitBandDetail(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }


        /// <summary>
        /// This function is used to get the user favorite band list.
        /// </summary>
        /// <returns>Returns the user favorite band list</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserFavoriteBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // The favourites belong to the user from the token. The string paging parameter
                // carries no user id.
                return this._BandBL.GetUserFavoriteBandList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        /// <summary>
        /// This function is used to get the user favorite band list using filter.
        /// </summary>
        /// <returns>Returns the user favorite band list with search</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchFavoriteBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request)
        {
            var _response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            //Validate external service token
            ///// Check for authentication token
            var _UserID = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_UserID.Result > 0)
            {
                // This is the filtered form of GetUserFavoriteBandList and uses BandFilterRequest
                // in place of a plain string.
                return this._BandBL.SearchFavoriteBandList(_Request.RequestParam, _UserID.Result_value);
            }
            else
            {
                _response.Result = 0;
                _response.Error_value = new CommonCustomError
                {
                    ErrorCode = _UserID.Error_value.ErrorCode,
                    ErrorText = _UserID.Error_value.ErrorText
                };
            }

            return _response;
        }

        #endregion
    }
}
