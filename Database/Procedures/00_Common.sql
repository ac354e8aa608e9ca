-- Small helpers every module's procedures share.
DELIMITER //

-- Text escaped for an XML element, as XmlSerializer reads it.
CREATE FUNCTION FN_XmlText(Value LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
RETURN REPLACE(REPLACE(REPLACE(Value, '&', '&amp;'), '<', '&lt;'), '>', '&gt;') //

-- <Name>Value</Name> with its text escaped; '' for NULL, so that the property keeps its default.
CREATE FUNCTION FN_XmlElement(Name VARCHAR(100), Value LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
RETURN IF(Value IS NULL, '', CONCAT('<', Name, '>', FN_XmlText(Value), '</', Name, '>')) //

-- The text of the element at Path of XML that XmlSerializer wrote, entities decoded; NULL when the
-- element is missing or empty.
CREATE FUNCTION FN_XmlValue(Xml LONGTEXT, Path VARCHAR(500)) RETURNS LONGTEXT DETERMINISTIC
RETURN NULLIF(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(COALESCE(Xml, ''), Path),
    '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&#xD;', '\r'), '&#xA;', '\n'), '&amp;', '&'), '') //

-- A count or id typed INT, where a result class reads Int32.
CREATE FUNCTION FN_Int(Value BIGINT) RETURNS INT DETERMINISTIC
RETURN Value //

-- A flag typed BOOLEAN: anything but NULL or 0 is true.
CREATE FUNCTION FN_Bool(Value INT) RETURNS BOOLEAN DETERMINISTIC
RETURN COALESCE(Value, 0) <> 0 //

-- A date as the integer unix time the models carry (UNIX_TIMESTAMP alone gives BIGINT); NULL stays NULL.
CREATE FUNCTION FN_UnixTime(Value DATETIME) RETURNS INT DETERMINISTIC
RETURN UNIX_TIMESTAMP(Value) //

DELIMITER ;
