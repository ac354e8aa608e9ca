/*
 * Serves the comment, thread, like, performance and performance-image operations by checking the
 * caller's authentication token and then handing the work to the discuss, play or media business
 * objects. The token check runs first in every method. A Result above 0 means the token is valid,
 * and its Result_value is the user id passed to the business call. Any other Result makes the
 * method copy the token's error code and text into a fresh response with Result 0. CreateComment
 * and UploadPerformanceImage read a raw multipart stream, and a file in it is uploaded through
 * _MediaBL before anything else is done with it. GetMyPerformanceDetails merges three list calls
 * into one model.
 */
using HttpMultipartParser;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;
using PrivoRo.BusinessLayer.Discuss;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.Play;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Media;
using PrivoRo.Models.Play;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        /// <summary>
        /// Parses the multipart body for token, text, type, topic and timestamp, plus an optional
        /// first file, then validates the token. It HTML-encodes the text and maps the numeric
        /// type. If a file came with the request, it uploads the file and copies the resulting URLs
        /// onto the comment. It then asks _DiscussBL to store the comment. Every exception raised
        /// inside the try becomes error 101 rather than reaching the client.
        /// </summary>
        public CommonServiceResponse<TopicCommentViewModel> CreateComment(Stream _Request)
        {
            logger.Info("CMService: CreateComment");
            CommonServiceResponse<TopicCommentViewModel> response = new CommonServiceResponse<TopicCommentViewModel>();
            try
            {
                logger.Info("1");
                // The parser reads _Request, so it must be built before any parameter or file is
                // looked up.
                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                // Each form field is logged. The AuthenticationToken value is masked with a
                // case-insensitive name match, so "authenticationtoken" is also hidden. Every
                // other field, including the comment text, is logged as sent.
                foreach (ParameterPart part in parser.Parameters)
                {
                    logger.Info("parameter: " + part.Name + " : " + (string.Equals(part.Name, "AuthenticationToken", StringComparison.OrdinalIgnoreCase) ? "***" : part.Data));
                }
                logger.Info("parameter end");

                logger.Info("2");
                // Field names are matched against these exact PascalCase strings.
                // UploadPerformanceImage asks for lowercase names instead.
                string authenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                string commentText = parser.GetParameterValue("CommentText");
                logger.Info("4");
                string commentType = parser.GetParameterValue("CommentType");
                logger.Info("5");
                string topicId = parser.GetParameterValue("TopicId");
                logger.Info("6");
                // The timestamp stays a string until Convert.ToInt32 at the _DiscussBL call. Text
                // that is not a number, or a value beyond the int range, throws there and is
                // reported as error 101.
                string timeStamp = parser.GetParameterValue("UserTimeStamp");

                string fileName = string.Empty;
                string _ContentType = string.Empty;
                byte[] imageFile = null;
                // Only the first file part is considered. Count is tested before First() so that a
                // request without files does not throw. A first file with zero-length data counts
                // as no file: imageFile stays null and no upload is attempted.
                if (parser.Files != null && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    FilePart file = parser.Files.First();
                    logger.Info("13");
                    fileName = file.FileName;
                    logger.Info("14");
                    _ContentType = file.ContentType;
                    logger.Info("15");
                    Stream fileContent = file.Data;
                    logger.Info("16");
                    // ToByteArray turns the file stream into the byte array that
                    // UploadMediaRequest carries as FileContents.
                    imageFile = ToByteArray(fileContent);
                    logger.Info("17");
                }

                // The user id returned here in Result_value is the identity given to both the
                // media upload and the comment creation.
                CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (oUserResponse.Result > 0)
                {
                    TopicCommentViewModel oTopicComment = new TopicCommentViewModel();
                    // A TopicId that is not a number makes Convert.ToInt64 throw, which ends in
                    // the catch with error 101.
                    oTopicComment.TopicId = Convert.ToInt64(topicId);
                    // The raw, trimmed and encoded forms of the text are each written to the log.
                    // If commentText is null, the Trim call throws and the request fails with
                    // error 101.
                    logger.Info(commentText);
                    logger.Info(commentText.Trim());
                    logger.Info(HttpUtility.HtmlEncode(commentText.Trim()));
                    // The text is trimmed and then HTML-encoded before it is stored. For example,
                    // "  a<b " becomes "a&lt;b". Whatever reads it back gets the encoded form, so
                    // decoding or encoding it again elsewhere changes what is shown.
                    oTopicComment.CommentText = HttpUtility.HtmlEncode(commentText.Trim());
                    // Values 1 to 5 select Comment, ImageComment, AudioComment, VideoComment and
                    // ShareComment. Any other number leaves CommentType unassigned here. Text that
                    // is not a number throws at the first Convert.ToInt32 and goes to the catch.
                    if (Convert.ToInt32(commentType) == 1)
                    {
                        oTopicComment.CommentType = CommentType.Comment;
                    }
                    else if (Convert.ToInt32(commentType) == 2)
                    {
                        oTopicComment.CommentType = CommentType.ImageComment;
                    }
                    else if (Convert.ToInt32(commentType) == 3)
                    {
                        oTopicComment.CommentType = CommentType.AudioComment;
                    }
                    else if (Convert.ToInt32(commentType) == 4)
                    {
                        oTopicComment.CommentType = CommentType.VideoComment;
                    }
                    else if (Convert.ToInt32(commentType) == 5)
                    {
                        oTopicComment.CommentType = CommentType.ShareComment;
                    }
                    // Whether to upload depends only on a file being present, not on the comment
                    // type. A type 1 or type 5 comment that carries a file is still uploaded.
                    if (imageFile != null)
                    {
                        UploadMediaRequest _UploadMediaRequest = new UploadMediaRequest();
                        _UploadMediaRequest.FileName = fileName;
                        _UploadMediaRequest.FileContents = imageFile;
                        // Module and GalleryType are fixed for comment media, whatever kind of
                        // file was sent.
                        _UploadMediaRequest.Module = CMModules.CommentEnquiry;
                        _UploadMediaRequest.GalleryType = GalleryType.PrimaryImage;
                        // Types 2, 3 and 4 give Image, Audio and Video. For type 1, type 5 or any
                        // other value, TypeOfMedia is not set in this method.
                        if (Convert.ToInt32(commentType) == 2)
                        {
                            _UploadMediaRequest.TypeOfMedia = MediaType.Image;
                        }
                        else if (Convert.ToInt32(commentType) == 3)
                        {
                            _UploadMediaRequest.TypeOfMedia = MediaType.Audio;
                        }
                        else if (Convert.ToInt32(commentType) == 4)
                        {
                            _UploadMediaRequest.TypeOfMedia = MediaType.Video;
                        }

                        _UploadMediaRequest.ContentType = _ContentType;
                        // The three URLs on the result are copied to the comment only when
                        // oMedia.Result is true.
                        UploadMediaResult oMedia = _MediaBL.UploadMedia(_UploadMediaRequest, oUserResponse.Result_value);
                        if (oMedia.Result == true)
                        {
                            oTopicComment.MediaURL = oMedia.MediaURL;
                            oTopicComment.MediaURL_T = oMedia.MediaURL_T;
                            oTopicComment.MediaURL_S = oMedia.MediaURL_S;
                        }
                        else
                        {
                            // A failed upload returns right away with error 101.
                            // _DiscussBL.CreateComment is never reached, so no comment is stored
                            // without its media.
                            response.Result = 0;
                            response.Error_value = new CommonCustomError
                            {
                                ErrorCode = 101,
                                ErrorText = "Error in adding comment."
                            };
                            return response;
                        }
                    }
                    // The business layer's response replaces the local one entirely, so its Result
                    // and Error_value go to the client unchanged. The caller's address is passed
                    // along with the converted timestamp.
                    response = _DiscussBL.CreateComment(oTopicComment, oUserResponse.Result_value, Convert.ToInt32(timeStamp),GetClientAddress());
                }
                else
                {
                    // An invalid token returns the token check's own error code and text instead
                    // of the generic 101.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError
                    {
                        ErrorCode = oUserResponse.Error_value.ErrorCode,
                        ErrorText = oUserResponse.Error_value.ErrorText
                    };
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged in full. The client only gets code 101 with a fixed
                // message, so parse, conversion, upload and storage failures look the same from
                // outside.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding comment."
                };
            }
            return response;
        }

        /// <summary>
        /// Deletes a comment for the token's user. This method and the plain pass-through methods
        /// after it have no try/catch, so an exception from the token check or the business call
        /// reaches the service caller.
        /// </summary>
        public CommonServiceResponse<bool> DeleteComment(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeleteComment");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                // The business response is returned as is. Its Result and Error_value are not
                // changed here.
                return _DiscussBL.DeleteComment(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns a paged list of the user's threads from _DiscussBL, using an int-typed filter
        /// request.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetMyThreadList(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
        {
            logger.Info("GetMyThreadList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                // The user id from the token is what limits the list to the caller's own threads
                // in the business call.
                return _DiscussBL.GetMyThreadList(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Same flow as GetMyThreadList, but the paging filter carries a string, which is passed
        /// unchanged to GetSearchMyThreadList.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchMyThreadList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            logger.Info("GetSearchMyThreadList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _DiscussBL.GetSearchMyThreadList(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Passes the topic id request and user id to _DiscussBL.MakeTopicLikeUnlike and returns
        /// its long result without change.
        /// </summary>
        public CommonServiceResponse<long> MakeTopicLikeUnlike(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("MakeTopicLikeUnlike");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _DiscussBL.MakeTopicLikeUnlike(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Fetches a single performance view model from _PlayBL for the given module id and user.
        /// </summary>
        public CommonServiceResponse<AdvancedPerformanceViewModel> GetLastVisitPerformance(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("GetLastVisitPerformance");
            CommonServiceResponse<AdvancedPerformanceViewModel> response = new CommonServiceResponse<AdvancedPerformanceViewModel>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                // Both the request and the user id go through unchanged, and so does the returned
                // response.
                return _PlayBL.GetLastVisitPerformance(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns a paged performance list from _PlayBL, using a filter built on
        /// PlayRequestViewModel.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetFindPerformanceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request)
        {
            logger.Info("GetFindPerformanceList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.GetFindPerformanceList(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Records a user's interest in a performance through _PlayBL and returns the long it
        /// reports.
        /// </summary>
        public CommonServiceResponse<long> AddUserInterest(CommonServiceRequestWithToken<PerformanceInterestViewModel> _Request)
        {
            logger.Info("AddUserInterest");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                // The client address is written onto the request only after the token is accepted.
                // It replaces any IPAddress the client sent. A null RequestParam throws here, and
                // nothing catches it.
                _Request.RequestParam.IPAddress = GetClientAddress();
                return _PlayBL.AddUserInterest(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Removes a performance interest for the token's user. Unlike AddUserInterest, it does not
        /// stamp the client address.
        /// </summary>
        public CommonServiceResponse<bool> RemoveUserInterest(CommonServiceRequestWithToken<PerformanceInterestViewModel> _Request)
        {
            logger.Info("RemoveUserInterest");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.RemoveUserInterest(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns the paged line-up list from _PlayBL. The request here is a PlayRequestViewModel
        /// without a paging filter wrapper.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetLineUpList(CommonServiceRequestWithToken<PlayRequestViewModel> _Request)
        {
            logger.Info("GetLineUpList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.GetLineUpList(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Gets the list-performance detail model from _PlayBL, using the same filter request shape
        /// as GetFindPerformanceList.
        /// </summary>
        public CommonServiceResponse<ListPerformanceDetailViewModel> GetListPerformanceDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request)
        {
            logger.Info("GetListPerformanceDetail");
            CommonServiceResponse<ListPerformanceDetailViewModel> response = new CommonServiceResponse<ListPerformanceDetailViewModel>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.GetListPerformanceDetail(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns a paged performance list for a user from _PlayBL, with the same paging filter
        /// shape as the other performance lists.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request)
        {
            logger.Info("GetUserPerformanceList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.GetUserPerformanceList(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Creates a performance through _PlayBL and returns the long it reports.
        /// </summary>
        public CommonServiceResponse<long> AddPerformance(CommonServiceRequestWithToken<PerformanceViewModel> _Request)
        {
            logger.Info("AddPerformance");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                // As in AddUserInterest, the server-side client address overwrites IPAddress
                // before the request is passed on.
                _Request.RequestParam.IPAddress = GetClientAddress();
                return _PlayBL.AddPerformance(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Updates a performance through _PlayBL. The client address is stamped on the request the
        /// same way as in AddPerformance.
        /// </summary>
        public CommonServiceResponse<bool> UpdatePerformance(CommonServiceRequestWithToken<PerformanceViewModel> _Request)
        {
            logger.Info("UpdatePerformance");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                _Request.RequestParam.IPAddress = GetClientAddress();
                return _PlayBL.UpdatePerformance(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Deletes the performance named by the module id request for the token's user through
        /// _PlayBL.
        /// </summary>
        public CommonServiceResponse<bool> DeletePerformance(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeletePerformance");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.DeletePerformance(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Sends the publish or unpublish request and the user id to _PlayBL and returns its bool
        /// response.
        /// </summary>
        public CommonServiceResponse<bool> MakePerformancePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("MakePerformancePublishUnPublish");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _PlayBL.MakePerformancePublishUnPublish(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Reads a multipart body with lowercase field names and one required file, then validates
        /// the token. It stores the file as a secondary image of the performance given by playid,
        /// using _MediaBL.UpdateMultipleMediaType. Any exception becomes error 101 with an
        /// upload-specific message.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UploadPerformanceImage(Stream ImageContent)
        {
            logger.Info("CMService: UploadPerformanceImage");

            logger.Info("Mobile Service UploadPerformanceImage function called.");
            // Concatenating the stream logs the result of its ToString, not its contents.
            logger.Info("Image Content: " + ImageContent);
            CommonServiceResponse<MediaViewModel> response = new CommonServiceResponse<MediaViewModel>();
            try
            {
                logger.Info("1");

                MultipartFormDataParser parser = new MultipartFormDataParser(ImageContent);

                logger.Info("parameter start");
                foreach (ParameterPart part in parser.Parameters)
                {
                    // The name is written in lowercase, but the case-insensitive compare still
                    // masks the token however the client spells the field.
                    logger.Info("parameter: " + part.Name + " : " + (string.Equals(part.Name, "authenticationtoken", StringComparison.OrdinalIgnoreCase) ? "***" : part.Data));
                }
                logger.Info("parameter end");

                logger.Info("Parser: " + parser.Parameters?.ToString());
                // First() throws when the request has no file part, and the catch reports that as
                // error 101. The ?. only guards against a null first element.
                logger.Info("Parser File: " + parser.Files.First()?.ToString());
                logger.Info("2");
                // These lookups use lowercase keys, unlike the PascalCase keys in CreateComment.
                string authenticationToken = parser.GetParameterValue("authenticationtoken");
                logger.Info("3");
                string playId = parser.GetParameterValue("playid");
                logger.Info("4");
                string index = parser.GetParameterValue("index");
                logger.Info("5");
                string primary = parser.GetParameterValue("primary");
                logger.Info("6");

                // Only "***" or an empty string is logged for the token, so its presence can be
                // seen without its value.
                logger.Info("AuthenticationToken: " + (string.IsNullOrEmpty(authenticationToken) ? string.Empty : "***"));
                logger.Info("PlayId: " + playId);
                logger.Info("ImageIndex: " + index);
                logger.Info("Primary: " + primary);

                // Unlike CreateComment, a file is required and its length is not checked, so an
                // empty file is still sent to the media layer.
                FilePart file = parser.Files.First();
                logger.Info("7");
                string fileName = file.FileName;
                logger.Info("8");
                string contentType = file.ContentType;
                logger.Info("9");
                Stream fileContent = file.Data;
                logger.Info("10");
                byte[] imageFile = ToByteArray(fileContent);
                logger.Info("11");

                logger.Info("ContentType: " + contentType);
                logger.Info("File Content: " + imageFile);
                logger.Info("File Name: " + fileName);

                CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (oUserResponse.Result > 0)
                {
                    UploadMediaRequest _UploadMediaRequest = new UploadMediaRequest();
                    _UploadMediaRequest.FileName = fileName;
                    _UploadMediaRequest.FileContents = imageFile;
                    _UploadMediaRequest.Module = CMModules.Performance;
                    // The image is filed under the Performance module as a SecondaryImage. Its
                    // ModuleId is the numeric playid, and non-numeric text for it throws into the
                    // catch.
                    _UploadMediaRequest.GalleryType = GalleryType.SecondaryImage;
                    _UploadMediaRequest.ModuleId = Convert.ToInt64(playId);
                    _UploadMediaRequest.TypeOfMedia = MediaType.Image;
                    _UploadMediaRequest.ContentType = contentType;
                    // The media layer's response replaces the local one. The client address is
                    // passed with the user id.
                    response = _MediaBL.UpdateMultipleMediaType(_UploadMediaRequest, oUserResponse.Result_value,GetClientAddress());
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError
                    {
                        ErrorCode = oUserResponse.Error_value.ErrorCode,
                        ErrorText = oUserResponse.Error_value.ErrorText
                    };
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file or an unparsable playid, is logged and
                // returned as code 101 "Error in uploading media.".
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading media."
                };
            }
            return response;
        }

        /// <summary>
        /// Sends the whole list of module id requests in one DeleteMediaDetail call, together with
        /// the token's user id.
        /// </summary>
        public CommonServiceResponse<bool> DeletePerformanceImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: DeletePerformanceImage");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                return _MediaBL.DeleteMediaDetail(_Request.RequestParam, oUserResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Builds one model from three _PlayBL.GetMyPerformanceList calls whose ModuleType is set
        /// to 1, 2 and 3. The results go into TodayPerformance, UpcomingPerformance and
        /// OlderPerformance. The first call decides overall success, and the later two only fill
        /// their parts when they succeed.
        /// </summary>
        public CommonServiceResponse<MyPerformanceDetailViewModel> GetMyPerformanceDetails(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetMyPerformanceDetails");
            CommonServiceResponse<MyPerformanceDetailViewModel> response = new CommonServiceResponse<MyPerformanceDetailViewModel>();
            CommonServiceResponse<long> oUserResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (oUserResponse.Result > 0)
            {
                PlayRequestViewModel _PlayRequest = new PlayRequestViewModel();
                // One request object is reused for all three calls with only ModuleType changed.
                // The calls therefore have to stay in this order, one after another.
                _PlayRequest.ModuleType = 1;

                CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> oInPerformanceResponse =
                    _PlayBL.GetMyPerformanceList(_PlayRequest, oUserResponse.Result_value);

                // Success here means Result equals exactly 1, a narrower test than the "> 0" used
                // for the token check.
                if (oInPerformanceResponse.Result == 1)
                {
                    response.Result = 1;
                    response.Result_value = new MyPerformanceDetailViewModel();
                    // A new container gets LatestCount and SearchResult copied from the business
                    // result rather than holding the returned container itself.
                    response.Result_value.TodayPerformance = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                    response.Result_value.TodayPerformance.LatestCount = oInPerformanceResponse.Result_value.LatestCount;
                    response.Result_value.TodayPerformance.SearchResult = oInPerformanceResponse.Result_value.SearchResult;

                    // Changing ModuleType on the shared object after the first call is what makes
                    // the second call return a different set.
                    _PlayRequest.ModuleType = 2;

                    CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> oUpcomingPerformanceResponse =
                    _PlayBL.GetMyPerformanceList(_PlayRequest, oUserResponse.Result_value);

                    // If the type 2 call does not return Result 1, UpcomingPerformance is not
                    // assigned here and the overall Result stays 1. For example, type 1 succeeds
                    // and type 2 fails: the client gets Result 1 with only the today section
                    // filled by this method.
                    if (oUpcomingPerformanceResponse.Result == 1)
                    {
                        response.Result_value.UpcomingPerformance = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                        response.Result_value.UpcomingPerformance.LatestCount = oUpcomingPerformanceResponse.Result_value.LatestCount;
                        response.Result_value.UpcomingPerformance.SearchResult = oUpcomingPerformanceResponse.Result_value.SearchResult;
                    }

                    _PlayRequest.ModuleType = 3;

                    CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> oOlderPerformanceResponse =
                    _PlayBL.GetMyPerformanceList(_PlayRequest, oUserResponse.Result_value);

                    // The type 3 call follows the same rule. Its failure leaves OlderPerformance
                    // unassigned without changing the overall Result.
                    if (oOlderPerformanceResponse.Result == 1)
                    {
                        response.Result_value.OlderPerformance = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                        response.Result_value.OlderPerformance.LatestCount = oOlderPerformanceResponse.Result_value.LatestCount;
                        response.Result_value.OlderPerformance.SearchResult = oOlderPerformanceResponse.Result_value.SearchResult;
                    }
                }
                else
                {
                    // When the type 1 call fails, the other two calls are skipped. The business
                    // layer's error object is returned as the response error.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError();
                    response.Error_value = oInPerformanceResponse.Error_value;
                }
                return response;
            }
            else
            {
                // An invalid token returns its error before any performance list is requested.
                response.Result = 0;
                response.Error_value = new CommonCustomError
                {
                    ErrorCode = oUserResponse.Error_value.ErrorCode,
                    ErrorText = oUserResponse.Error_value.ErrorText
                };
                return response;
            }
        }
    }
}
