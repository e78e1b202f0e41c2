-- The database that Back end's SQL Server jobs use, in MariaDB's SQL as the SQL Server stand-in
-- (stubs/SqlServer) serves it. stubs/up loads it into the database backend.

-- DataBase.DataBase: users with their hardware address, and the log of hardware use.
CREATE TABLE AllNote (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(50) NOT NULL,
  password VARCHAR(50) NOT NULL,
  hardwareIP VARCHAR(50),
  hardwarePort INT
);

CREATE TABLE HardwareLog (
  logId INT AUTO_INCREMENT PRIMARY KEY,
  id INT NOT NULL,
  hardwareIP VARCHAR(50),
  hardwarePort INT,
  hardwareTime VARCHAR(50)
);

DELIMITER //
CREATE PROCEDURE sp_UpdateAllTable_IP_Port(IN id INT, IN ip VARCHAR(50), IN port INT)
BEGIN
  UPDATE AllNote SET hardwareIP = ip, hardwarePort = port WHERE AllNote.id = id;
END //

CREATE PROCEDURE sp_InsertHardwareLog(IN id INT, IN hardwareIP VARCHAR(50), IN hardwarePort INT, IN hardwareTime VARCHAR(50))
BEGIN
  INSERT INTO HardwareLog (id, hardwareIP, hardwarePort, hardwareTime) VALUES (id, hardwareIP, hardwarePort, hardwareTime);
END //
DELIMITER ;

-- ErrorMessage: LogDate holds the text that the caller's DateTime.Now.ToString() gives.
CREATE TABLE SysLogs (
  LogId INT AUTO_INCREMENT PRIMARY KEY,
  LogDate VARCHAR(50),
  LogContents TEXT,
  ComputerName VARCHAR(50),
  Remark VARCHAR(200)
);

-- The message platform (namespace database). Clerks of the hotel; password is the SHA1 text
-- that function.EncryptPassword gives.
CREATE TABLE clerk (
  code VARCHAR(20) PRIMARY KEY,
  name VARCHAR(50) NOT NULL,
  password VARCHAR(64) NOT NULL,
  del INT NOT NULL DEFAULT 0
);

-- Units and logged-in clerks (Type_code '000'), with their address and whether they are on line.
CREATE TABLE jcxx_object (
  code VARCHAR(20) NOT NULL,
  Type_code VARCHAR(3) NOT NULL,
  descp VARCHAR(50),
  ip VARCHAR(50),
  M_phone VARCHAR(20),
  E_MAIL VARCHAR(50),
  phone VARCHAR(20),
  fax VARCHAR(20),
  iscz INT NOT NULL DEFAULT 0,
  Login_time DATETIME,
  Logout_time DATETIME,
  PRIMARY KEY (code, Type_code)
);

-- The address of the message server.
CREATE TABLE server_ip (
  ip VARCHAR(50) NOT NULL
);

CREATE TABLE JCXX_NewsType (
  code VARCHAR(3) PRIMARY KEY,
  descp VARCHAR(50) NOT NULL,
  moduletype VARCHAR(50)
);

-- Stored messages; xh is the message number that the message server is sent.
CREATE TABLE JCXX_News (
  xh BIGINT AUTO_INCREMENT PRIMARY KEY,
  code VARCHAR(3) NOT NULL,
  send_code VARCHAR(20),
  sobj_type VARCHAR(3),
  sdatetime VARCHAR(50),
  object_code VARCHAR(50),
  content VARCHAR(1000)
);

-- Who gets which kind of message (SaveSet_Info.CustomSet).
CREATE TABLE JCXX_CustomSet (
  id INT AUTO_INCREMENT PRIMARY KEY,
  pcode VARCHAR(3) NOT NULL,
  obj_code VARCHAR(20),
  account INT,
  phone VARCHAR(20),
  name VARCHAR(50),
  Incept_type VARCHAR(1),
  itime VARCHAR(50),
  Send_type VARCHAR(50)
);

-- The hotel's rooms and guests: status 'I' in house, 'R' reserved.
CREATE TABLE hy_room (
  room_id VARCHAR(10) PRIMARY KEY
);

CREATE TABLE hy_guest (
  id INT AUTO_INCREMENT PRIMARY KEY,
  room_id VARCHAR(10) NOT NULL,
  name VARCHAR(50),
  status CHAR(1) NOT NULL
);

DELIMITER //
CREATE PROCEDURE jcxx_p_savesendnews(IN code VARCHAR(3), IN send_code VARCHAR(20), IN obj_type VARCHAR(3),
  IN Sdatetime VARCHAR(50), IN object_code VARCHAR(50), IN content VARCHAR(500), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, obj_type, Sdatetime, object_code, content);
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_checkin(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN room_id VARCHAR(10), IN name VARCHAR(50), IN sex VARCHAR(1),
  IN adatetime VARCHAR(10), IN ldatetime VARCHAR(10), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, room_id, CONCAT_WS(',', room_id, name, sex, adatetime, ldatetime));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_Overcheckroom(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN room_id VARCHAR(10), IN mp_InceptClerk VARCHAR(20), IN mp_IsDefine TINYINT UNSIGNED,
  INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, mp_InceptClerk, CONCAT_WS(',', room_id, mp_IsDefine));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_back_checkroom(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN room_id VARCHAR(10), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, room_id, room_id);
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_limitation(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN room_id VARCHAR(10), IN acct_name VARCHAR(50), IN acct_type TINYINT UNSIGNED,
  IN balance DECIMAL(12,2), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, room_id, CONCAT_WS(',', room_id, acct_name, acct_type, balance));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_right(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN recode INT, IN acobj_code VARCHAR(20), IN acobj_type VARCHAR(3),
  IN content VARCHAR(500), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, acobj_code, CONCAT_WS(',', recode, acobj_type, content));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_changroom(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN xroom VARCHAR(8000), IN oroom VARCHAR(8000), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, xroom, CONCAT_WS(',', oroom, xroom));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_sendany(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN phone VARCHAR(20), IN content VARCHAR(210), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, phone, content);
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_naudit(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN content VARCHAR(200), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, content)
  VALUES (code, send_code, sobj_type, sdatetime, content);
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_Note(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN acobj_code VARCHAR(20), IN acobj_type VARCHAR(3), IN content VARCHAR(500),
  INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, acobj_code, CONCAT_WS(',', acobj_type, content));
  SET mp_xh = LAST_INSERT_ID();
END //

CREATE PROCEDURE jcxx_p_savesend_CenterCustom(IN code VARCHAR(3), IN send_code VARCHAR(20), IN sobj_type VARCHAR(3),
  IN sdatetime VARCHAR(50), IN name VARCHAR(80), IN identitycard VARCHAR(20), INOUT mp_xh BIGINT)
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, sdatetime, identitycard, name);
  SET mp_xh = LAST_INSERT_ID();
END //

-- Confirms (flag 1) or cancels (flag 2) an authorisation and stores it as a message; returns the
-- rows stored.
CREATE FUNCTION jcxx_p_savesend_conright(code VARCHAR(3), send_code VARCHAR(20), sobj_type VARCHAR(3),
  sysdate VARCHAR(20), systime VARCHAR(20), `database` VARCHAR(20), acc_type VARCHAR(1), flag VARCHAR(1),
  reback VARCHAR(200), ac_xh VARCHAR(10)) RETURNS INT
BEGIN
  INSERT INTO JCXX_News (code, send_code, sobj_type, sdatetime, object_code, content)
  VALUES (code, send_code, sobj_type, CONCAT(sysdate, ' ', systime), ac_xh, CONCAT_WS(',', `database`, acc_type, flag, reback));
  RETURN ROW_COUNT();
END //

-- Saves who gets a kind of message; returns the id of the stored setting.
CREATE FUNCTION jcxx_p_save_customset(pcode VARCHAR(3), obj_code VARCHAR(20), account INT, phone VARCHAR(20),
  name VARCHAR(50), Incept_type VARCHAR(1), itime VARCHAR(50), Send_type VARCHAR(50)) RETURNS INT
BEGIN
  INSERT INTO JCXX_CustomSet (pcode, obj_code, account, phone, name, Incept_type, itime, Send_type)
  VALUES (pcode, obj_code, account, phone, name, Incept_type, itime, Send_type);
  RETURN LAST_INSERT_ID();
END //

-- Occupied rooms, guests in house, rooms occupied or reserved and rooms occupied, the last two as
-- a percentage of all rooms.
CREATE PROCEDURE hy2005_rmmanage_p_rmstatics(OUT mp_occupyroom INT, OUT mp_occupygst INT,
  OUT mp_expectsharerate INT, OUT mp_actualoccpercent INT)
BEGIN
  DECLARE rooms INT;
  SELECT COUNT(*) INTO rooms FROM hy_room;
  SELECT COUNT(DISTINCT room_id), COUNT(*) INTO mp_occupyroom, mp_occupygst FROM hy_guest WHERE status = 'I';
  SELECT IF(rooms = 0, 0, COUNT(DISTINCT room_id) * 100 DIV rooms) INTO mp_expectsharerate FROM hy_guest WHERE status IN ('I', 'R');
  SET mp_actualoccpercent = IF(rooms = 0, 0, mp_occupyroom * 100 DIV rooms);
END //
DELIMITER ;
