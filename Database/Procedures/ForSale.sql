-- Equipment for sale (ModuleType 11): a member lists, edits, publishes and deletes (CommonActivities.sql)
-- his equipment, at one of his locations and with his own contacts; everyone else browses the
-- published equipment of other members (nearest first, or filtered and sorted), reads one item
-- (remembered as his last visit, UserLastVisits), a seller's other items, and keeps favourites
-- (UserFavorites). A seller's rating (AvgRating) is the average of the ratings of all his
-- equipment; UserRating is the viewer's own rating of the item. New equipment is published.
-- Lists page 10 rows, PageIndex from 1 (0 counts as 1). Dates go out as unix times.
-- Errors: 102 invalid input, 103 no such equipment, 105 another member's equipment, 106 no such
-- location of yours, 107 no such contact of yours, 108 in your favourites already.
DELIMITER //

-- The images of an item as a List<MediaViewModel> XML, NULL when it has none.
CREATE FUNCTION FN_ForSaleMediaXml(EquipmentId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfMediaViewModel>', GROUP_CONCAT(CONCAT('<MediaViewModel><MediaId>', m.MediaId, '</MediaId><MediaType>IMAGE</MediaType>',
            COALESCE(CONCAT('<MediaURL>', FN_XmlText(m.MediaURL), '</MediaURL>'), ''), COALESCE(CONCAT('<MediaURL_T>', FN_XmlText(m.MediaURL_T), '</MediaURL_T>'), ''),
            COALESCE(CONCAT('<MediaURL_S>', FN_XmlText(m.MediaURL_S), '</MediaURL_S>'), ''), '<UploadedDate>', FN_UnixTime(m.CreatedDate),
            '</UploadedDate><Status>true</Status></MediaViewModel>') ORDER BY m.MediaId SEPARATOR ''), '</ArrayOfMediaViewModel>')
        FROM Media m WHERE m.ModuleType = 11 AND m.ModuleId = EquipmentId AND m.MediaType = 1 AND m.IsDeleted = 0);
END //

-- A seller's rating: the average rating of all his equipment, 0 when none is rated.
CREATE FUNCTION FN_ForSaleSellerRating(SellerId BIGINT) RETURNS FLOAT READS SQL DATA
BEGIN
    RETURN FN_RatingAverage(11, SellerId);
END //

-- Viewer's rating of an item as a List<RatingViewModel> XML; NULL if he has not rated it.
CREATE FUNCTION FN_ForSaleUserRatingXml(EquipmentId BIGINT, Viewer BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN FN_RatingXml(11, 'EQUIPMENT', EquipmentId, Viewer);
END //

-- The checks new or changed equipment passes: a title, amounts not below 0, a category with one of
-- its sub-categories (or none, 0), the member's own location, and his own e-mail (contact type 1)
-- and phone (type 2) when given. Reads into variables only.
CREATE PROCEDURE USP_ForSaleCheckInput(IN UserId BIGINT, IN Title LONGTEXT, IN CategoryId BIGINT, IN SubCategoryId BIGINT,
    IN EmailId BIGINT, IN PhoneId BIGINT, IN LocationId BIGINT, IN Price DOUBLE, IN Shipping DOUBLE, IN Tax DOUBLE,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Category INT DEFAULT (SELECT c.CategoryId FROM ForSaleCategories c WHERE c.CategoryId = CategoryId);
    DECLARE SubCategory INT DEFAULT (SELECT sc.SubCategoryId FROM ForSaleSubCategories sc WHERE sc.SubCategoryId = SubCategoryId AND sc.CategoryId = CategoryId);
    DECLARE Location BIGINT DEFAULT (SELECT l.LocationId FROM UserLocations l WHERE l.LocationId = LocationId AND l.UserId = UserId AND l.IsDeleted = 0);
    DECLARE Email BIGINT DEFAULT (SELECT c.ContactId FROM UserContacts c WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0);
    DECLARE Phone BIGINT DEFAULT (SELECT c.ContactId FROM UserContacts c WHERE c.ContactId = PhoneId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0);
    SET ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(TRIM(Title), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The equipment needs a title.';
    ELSEIF COALESCE(Price, 0) < 0 OR COALESCE(Shipping, 0) < 0 OR COALESCE(Tax, 0) < 0 THEN
        SET ErrorCode = 102, ErrorText = 'Price, shipping charge and tax cannot be below 0.';
    ELSEIF Category IS NULL OR (COALESCE(SubCategoryId, 0) <> 0 AND SubCategory IS NULL) THEN
        SET ErrorCode = 102, ErrorText = 'Unknown category or sub-category.';
    ELSEIF Location IS NULL THEN
        SET ErrorCode = 106, ErrorText = 'Location not found.';
    ELSEIF COALESCE(EmailId, 0) > 0 AND Email IS NULL THEN
        SET ErrorCode = 107, ErrorText = 'E-mail address not found.';
    ELSEIF COALESCE(PhoneId, 0) > 0 AND Phone IS NULL THEN
        SET ErrorCode = 107, ErrorText = 'Phone number not found.';
    END IF;
END //

CREATE PROCEDURE USP_CreateEquipment(IN UserId BIGINT, IN Title LONGTEXT, IN Description LONGTEXT, IN CategoryId BIGINT, IN SubCategoryId BIGINT,
    IN EmailContactId BIGINT, IN PhoneContactId BIGINT, IN LocationId BIGINT, IN EquipmentPrice DOUBLE, IN ShippingCharges DOUBLE,
    IN TaxCharges DOUBLE, IN CurrencyId INT, IN IPAddress LONGTEXT, INOUT EquipmentID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET EquipmentID = 0;
    CALL USP_ForSaleCheckInput(UserId, Title, CategoryId, SubCategoryId, EmailContactId, PhoneContactId, LocationId,
        EquipmentPrice, ShippingCharges, TaxCharges, ErrorCode, ErrorText);
    IF ErrorCode = 0 THEN
        INSERT INTO Equipments (UserId, Title, Description, CategoryId, SubCategoryId, EmailContactId, PhoneContactId, LocationId,
            Price, ShippingCharge, Tax, CurrencyId, IPAddress)
        VALUES (UserId, TRIM(Title), Description, CategoryId, COALESCE(SubCategoryId, 0), NULLIF(EmailContactId, 0), NULLIF(PhoneContactId, 0),
            LocationId, COALESCE(EquipmentPrice, 0), COALESCE(ShippingCharges, 0), COALESCE(TaxCharges, 0), COALESCE(NULLIF(CurrencyId, 0), 1), IPAddress);
        SET EquipmentID = LAST_INSERT_ID();
    END IF;
END //

-- Replaces every field of the member's equipment.
CREATE PROCEDURE USP_UpdateEquipmentDetails(IN UserId BIGINT, IN EquipmentId BIGINT, IN Title LONGTEXT, IN Description LONGTEXT,
    IN CategoryId BIGINT, IN SubCategoryId BIGINT, IN EmailContactId BIGINT, IN PhoneContactId BIGINT, IN LocationId BIGINT,
    IN EquipmentPrice DOUBLE, IN ShippingCharges DOUBLE, IN TaxCharges DOUBLE, IN CurrencyId INT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT DEFAULT (SELECT e.UserId FROM Equipments e WHERE e.EquipmentId = EquipmentId AND e.IsDeleted = 0);
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF Owner IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Equipment not found.';
    ELSEIF Owner <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This equipment belongs to another member.';
    ELSE
        CALL USP_ForSaleCheckInput(UserId, Title, CategoryId, SubCategoryId, EmailContactId, PhoneContactId, LocationId,
            EquipmentPrice, ShippingCharges, TaxCharges, ErrorCode, ErrorText);
        IF ErrorCode = 0 THEN
            UPDATE Equipments e SET e.Title = TRIM(Title), e.Description = Description, e.CategoryId = CategoryId,
                e.SubCategoryId = COALESCE(SubCategoryId, 0), e.EmailContactId = NULLIF(EmailContactId, 0), e.PhoneContactId = NULLIF(PhoneContactId, 0),
                e.LocationId = LocationId, e.Price = COALESCE(EquipmentPrice, 0), e.ShippingCharge = COALESCE(ShippingCharges, 0),
                e.Tax = COALESCE(TaxCharges, 0), e.CurrencyId = COALESCE(NULLIF(CurrencyId, 0), 1), e.ModifiedDate = NOW()
            WHERE e.EquipmentId = EquipmentId;
            SET Result = 1;
        END IF;
    END IF;
END //

-- The update is the only statement: the call reports 1 when the member's equipment was set, else 0.
CREATE PROCEDURE USP_UpdateEquipmentPublishInfo(IN UserId BIGINT, IN EquipmentId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Equipments e SET e.Publish = COALESCE(IsPublish, 0), e.ModifiedDate = NOW()
    WHERE e.EquipmentId = EquipmentId AND e.UserId = UserId AND e.IsDeleted = 0;
END //

CREATE PROCEDURE USP_GetCategorySubCategoryList()
BEGIN
    SELECT c.CategoryId, c.CategoryName, c.IconURL,
        (SELECT CONCAT('<ArrayOfForSaleSubCategoryViewModel>', GROUP_CONCAT(CONCAT('<ForSaleSubCategoryViewModel><SubCategoryID>', sc.SubCategoryId,
            '</SubCategoryID><SubCategoryName>', FN_XmlText(sc.SubCategoryName), '</SubCategoryName></ForSaleSubCategoryViewModel>')
            ORDER BY sc.DisplaySequence, sc.SubCategoryId SEPARATOR ''), '</ArrayOfForSaleSubCategoryViewModel>')
         FROM ForSaleSubCategories sc WHERE sc.CategoryId = c.CategoryId) AS SubCategories
    FROM ForSaleCategories c ORDER BY c.DisplaySequence, c.CategoryId;
END //

-- The equipment columns every equipment row carries; the procedures add the viewer's columns.
CREATE VIEW VW_EquipmentDetail AS
SELECT e.EquipmentId, e.UserId, e.CategoryId, c.CategoryName, e.SubCategoryId, sc.SubCategoryName, e.Title, e.Description,
    e.Price, e.ShippingCharge, e.Tax, e.CurrencyId, FN_UnixTime(e.CreatedDate) AS CreatedDate,
    FN_UnixTime(COALESCE(e.ModifiedDate, e.CreatedDate)) AS ModifiedDate, e.CreatedDate AS CreatedOn, e.Publish,
    FN_Bool(e.IsDeleted OR u.IsDeleted) AS IsDeleted, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS UserName,
    l.LocationId, l.CountryId, co.CountryName, l.CityId, ci.CityName AS City, l.StateId, st.StateName, l.Street, l.Zip, l.IsPrimary,
    COALESCE(l.Latitude, 0) AS Latitude, COALESCE(l.Longitude, 0) AS Logitude,
    em.ContactId AS EmailContactDetailId, em.ContactDetail AS EmailAddress, ph.ContactId AS PhoneContactDetailId, ph.ContactDetail AS PhoneNo,
    FN_ForSaleMediaXml(e.EquipmentId) AS Media, FN_ForSaleSellerRating(e.UserId) AS AvgRating
FROM Equipments e
JOIN Users u ON u.UserId = e.UserId
LEFT JOIN ForSaleCategories c ON c.CategoryId = e.CategoryId
LEFT JOIN ForSaleSubCategories sc ON sc.SubCategoryId = e.SubCategoryId
LEFT JOIN UserLocations l ON l.LocationId = e.LocationId
LEFT JOIN Countries co ON co.CountryId = l.CountryId
LEFT JOIN States st ON st.StateId = l.StateId
LEFT JOIN Cities ci ON ci.CityId = l.CityId
LEFT JOIN UserContacts em ON em.ContactId = e.EmailContactId
LEFT JOIN UserContacts ph ON ph.ContactId = e.PhoneContactId //

-- The member's own equipment, published or not, newest first.
CREATE PROCEDURE USP_GetUserEquipmentList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SET TotalRecords = (SELECT COUNT(*) FROM Equipments e WHERE e.UserId = UserId AND e.IsDeleted = 0);
    SELECT d.*, FN_ForSaleUserRatingXml(d.EquipmentId, UserId) AS UserRating,
        COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 11 AND f.ModuleId = d.EquipmentId), 0) AS FavouriteId
    FROM VW_EquipmentDetail d
    WHERE d.UserId = UserId AND d.IsDeleted = 0
    ORDER BY d.CreatedOn DESC, d.EquipmentId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- The member's published equipment, the items beats can promote, newest first.
CREATE PROCEDURE USP_GetEquipmentListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SET TotalRecords = (SELECT COUNT(*) FROM Equipments e WHERE e.UserId = UserId AND e.IsDeleted = 0 AND e.Publish = 1);
    SELECT d.*
    FROM VW_EquipmentDetail d
    WHERE d.UserId = UserId AND d.IsDeleted = 0 AND d.Publish = 1
    ORDER BY d.CreatedOn DESC, d.EquipmentId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- Published equipment of other members in category CategoryId (0: any) and one of the
-- sub-categories SubCategoryList (comma separated; empty: any), with a postal code starting with
-- PostalCode, a seller rated at least SellerRating and a price within MinimumPrice..MaximumPrice
-- (0 leaves a bound open). Sorted by price (SortPriceBy 1 cheapest first, 2 dearest first), then
-- by age (SortEquipmentAgeBy 1 newest first, 2 oldest first), then nearest to Latitude/Longitude
-- (when given), then newest first.
CREATE PROCEDURE USP_GetBuyItEquipmentList_Filter(IN UserId BIGINT, IN CategoryId INT, IN SubCategoryList LONGTEXT, IN PostalCode LONGTEXT,
    IN SellerRating INT, IN MinimumPrice INT, IN MaximumPrice INT, IN SortEquipmentAgeBy INT, IN SortPriceBy INT,
    IN Latitude DECIMAL(18,6), IN Longitude DECIMAL(18,6), IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    DECLARE Near BOOLEAN DEFAULT COALESCE(Latitude, 0) <> 0 OR COALESCE(Longitude, 0) <> 0;
    DECLARE SubCategories LONGTEXT DEFAULT REPLACE(COALESCE(SubCategoryList, ''), ' ', '');
    DECLARE Zip LONGTEXT DEFAULT COALESCE(TRIM(PostalCode), '');
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SET TotalRecords = (SELECT COUNT(*) FROM VW_EquipmentDetail d
        WHERE d.Publish = 1 AND d.IsDeleted = 0 AND d.UserId <> UserId
          AND (COALESCE(CategoryId, 0) = 0 OR d.CategoryId = CategoryId)
          AND (SubCategories = '' OR FIND_IN_SET(d.SubCategoryId, SubCategories))
          AND (Zip = '' OR d.Zip LIKE CONCAT(Zip, '%'))
          AND (COALESCE(SellerRating, 0) <= 0 OR d.AvgRating >= SellerRating)
          AND (COALESCE(MinimumPrice, 0) <= 0 OR d.Price >= MinimumPrice)
          AND (COALESCE(MaximumPrice, 0) <= 0 OR d.Price <= MaximumPrice));
    SELECT d.*, FN_ForSaleUserRatingXml(d.EquipmentId, UserId) AS UserRating,
        COALESCE((SELECT v.FavoriteId FROM UserFavorites v WHERE v.UserId = UserId AND v.ModuleType = 11 AND v.ModuleId = d.EquipmentId), 0) AS FavouriteId
    FROM VW_EquipmentDetail d
    WHERE d.Publish = 1 AND d.IsDeleted = 0 AND d.UserId <> UserId
      AND (COALESCE(CategoryId, 0) = 0 OR d.CategoryId = CategoryId)
      AND (SubCategories = '' OR FIND_IN_SET(d.SubCategoryId, SubCategories))
      AND (Zip = '' OR d.Zip LIKE CONCAT(Zip, '%'))
      AND (COALESCE(SellerRating, 0) <= 0 OR d.AvgRating >= SellerRating)
      AND (COALESCE(MinimumPrice, 0) <= 0 OR d.Price >= MinimumPrice)
      AND (COALESCE(MaximumPrice, 0) <= 0 OR d.Price <= MaximumPrice)
    ORDER BY CASE WHEN SortPriceBy = 1 THEN d.Price END ASC, CASE WHEN SortPriceBy = 2 THEN d.Price END DESC,
             CASE WHEN SortEquipmentAgeBy = 1 THEN d.CreatedOn END DESC, CASE WHEN SortEquipmentAgeBy = 1 THEN d.EquipmentId END DESC,
             CASE WHEN SortEquipmentAgeBy = 2 THEN d.CreatedOn END ASC, CASE WHEN SortEquipmentAgeBy = 2 THEN d.EquipmentId END ASC,
             CASE WHEN Near THEN POW(d.Latitude - Latitude, 2) + POW((d.Logitude - Longitude) * COS(RADIANS(Latitude)), 2) ELSE 0 END,
             d.CreatedOn DESC, d.EquipmentId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- Published equipment of other members in a category and sub-categories, nearest first (newest
-- first when no position is given).
CREATE PROCEDURE USP_GetBuyItEquipmentList(IN UserId BIGINT, IN CategoryId INT, IN SubCategoryList LONGTEXT, IN Latitude DECIMAL(18,6),
    IN Longitude DECIMAL(18,6), IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_GetBuyItEquipmentList_Filter(UserId, CategoryId, SubCategoryList, NULL, 0, 0, 0, 0, 0, Latitude, Longitude, PageIndex, PageSize, TotalRecords);
END //

-- The description of equipment that is published or the member's own; no row otherwise.
CREATE PROCEDURE USP_GetEquipmentDescription(IN UserId BIGINT, IN EquipmentId BIGINT)
BEGIN
    SELECT d.Description FROM VW_EquipmentDetail d
    WHERE d.EquipmentId = EquipmentId AND d.IsDeleted = 0 AND (d.Publish = 1 OR d.UserId = UserId);
END //

-- The description of equipment that is published or the member's own, with the member's rating of
-- it (RatingId 0 when he has not rated it); no row otherwise.
CREATE PROCEDURE USP_GetEquipmentOtherDetails(IN UserId BIGINT, IN EquipmentId BIGINT)
BEGIN
    SELECT d.Description, COALESCE(r.RatingId, 0) AS RatingId, r.Rating, r.RatingTitle, r.RatingDescription,
        FN_UnixTime(r.CreatedDate) AS CreatedDate, FN_UnixTime(COALESCE(r.ModifiedDate, r.CreatedDate)) AS ModifiedDate
    FROM VW_EquipmentDetail d
    LEFT JOIN Ratings r ON r.ModuleType = 11 AND r.ModuleId = d.EquipmentId AND r.UserId = UserId
    WHERE d.EquipmentId = EquipmentId AND d.IsDeleted = 0 AND (d.Publish = 1 OR d.UserId = UserId);
END //

-- The other published equipment of the seller of EquipmentId, newest first.
CREATE PROCEDURE USP_GetSellerAllEquipmentList(IN UserId BIGINT, IN EquipmentId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    DECLARE Seller BIGINT DEFAULT (SELECT e.UserId FROM Equipments e WHERE e.EquipmentId = EquipmentId);
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SET TotalRecords = (SELECT COUNT(*) FROM Equipments e JOIN Users u ON u.UserId = e.UserId
        WHERE e.UserId = Seller AND e.EquipmentId <> EquipmentId AND e.IsDeleted = 0 AND e.Publish = 1 AND u.IsDeleted = 0);
    SELECT d.*, FN_ForSaleUserRatingXml(d.EquipmentId, UserId) AS UserRating,
        COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 11 AND f.ModuleId = d.EquipmentId), 0) AS FavouriteId
    FROM VW_EquipmentDetail d
    WHERE d.UserId = Seller AND d.EquipmentId <> EquipmentId AND d.IsDeleted = 0 AND d.Publish = 1
    ORDER BY d.CreatedOn DESC, d.EquipmentId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- EquipmentId given: that item, remembered as the member's last visited equipment when it is
-- published. EquipmentId 0: the equipment he visited last. The caller turns deleted and
-- unpublished items away; no row when there is none.
CREATE PROCEDURE USP_GetLastVisitEquipmentDetail(IN UserId BIGINT, IN EquipmentId BIGINT)
BEGIN
    DECLARE Shown BIGINT DEFAULT COALESCE(EquipmentId, 0);
    DECLARE Visible BIGINT;
    IF Shown > 0 THEN
        SET Visible = (SELECT e.EquipmentId FROM Equipments e WHERE e.EquipmentId = Shown AND e.IsDeleted = 0 AND e.Publish = 1);
        IF Visible IS NOT NULL THEN
            INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 11, Visible, NOW())
            ON DUPLICATE KEY UPDATE ModuleId = Visible, VisitedDate = NOW();
        END IF;
    ELSE
        SET Shown = (SELECT v.ModuleId FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 11);
    END IF;
    SELECT d.*, FN_ForSaleUserRatingXml(d.EquipmentId, UserId) AS UserRating,
        COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 11 AND f.ModuleId = d.EquipmentId), 0) AS FavouriteId
    FROM VW_EquipmentDetail d WHERE d.EquipmentId = Shown;
END //

-- Adds published equipment (or the member's own) to his favourites; ID is the new favourite.
CREATE PROCEDURE USP_AddEquipmentInFavouriteList(IN UserId BIGINT, IN EquipmentId BIGINT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Item BIGINT DEFAULT (SELECT d.EquipmentId FROM VW_EquipmentDetail d
        WHERE d.EquipmentId = EquipmentId AND d.IsDeleted = 0 AND (d.Publish = 1 OR d.UserId = UserId));
    DECLARE Fav BIGINT DEFAULT (SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 11 AND f.ModuleId = EquipmentId);
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF Item IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Equipment not found.';
    ELSEIF Fav IS NOT NULL THEN
        SET ErrorCode = 108, ErrorText = 'This equipment is in your favourite list already.';
    ELSE
        INSERT INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 11, Item, IPAddress);
        SET ID = LAST_INSERT_ID();
    END IF;
END //

-- The delete is the only statement: the call reports 1 when the equipment was in the member's
-- favourites, else 0.
CREATE PROCEDURE USP_RemoveEquipmentFromUserFavouriteList(IN UserId BIGINT, IN EquipmentId BIGINT)
BEGIN
    DELETE FROM UserFavorites WHERE UserFavorites.UserId = UserId AND UserFavorites.ModuleType = 11 AND UserFavorites.ModuleId = EquipmentId;
END //

-- The member's favourite equipment that is still published, last added first.
CREATE PROCEDURE USP_GetUserFavouriteEquipmentList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SET TotalRecords = (SELECT COUNT(*) FROM UserFavorites f JOIN VW_EquipmentDetail d ON d.EquipmentId = f.ModuleId
        WHERE f.UserId = UserId AND f.ModuleType = 11 AND d.Publish = 1 AND d.IsDeleted = 0);
    SELECT d.*, FN_ForSaleUserRatingXml(d.EquipmentId, UserId) AS UserRating, f.FavoriteId AS FavouriteId
    FROM UserFavorites f JOIN VW_EquipmentDetail d ON d.EquipmentId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 11 AND d.Publish = 1 AND d.IsDeleted = 0
    ORDER BY f.CreatedDate DESC, f.FavoriteId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

DELIMITER ;
