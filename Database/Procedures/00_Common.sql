-- Small helpers every module's procedures share.
DELIMITER //

-- Text escaped for an XML element, as XmlSerializer reads it.
CREATE FUNCTION FN_XmlText(Value LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
RETURN REPLACE(REPLACE(REPLACE(Value, '&', '&amp;'), '<', '&lt;'), '>', '&gt;') //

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
