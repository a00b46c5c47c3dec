-- Schema of the HR suite for MariaDB (loaded by db/start.sh into hrdb; server runs with
-- lower_case_table_names=1 and sql_mode MSSQL, so [brackets] and "x" name identifiers).
-- Every table and view the code's SQL names, with the columns it reads and writes.
-- Ids are text: the code hands them out through s_idgenerator (ADBAccess.GetNewId).
-- Dates are kept as text (yyyy-MM-dd[ HH:mm:ss]) as the code writes them and reads them back
-- with ToString(); numbers the code casts to int/decimal are int/decimal(18,4).

-- Functions SQL Server has that MariaDB lacks, under the same name.
DELIMITER //
CREATE FUNCTION getdate() RETURNS datetime NOT DETERMINISTIC RETURN now() //
CREATE FUNCTION len(s longtext) RETURNS int DETERMINISTIC RETURN char_length(rtrim(s)) //
CREATE FUNCTION charindex(sub longtext, s longtext) RETURNS int DETERMINISTIC RETURN locate(sub, s) //
CREATE FUNCTION isdate(s varchar(255)) RETURNS int DETERMINISTIC
  RETURN CASE WHEN s IS NULL OR s = '' THEN 0
              WHEN coalesce(str_to_date(s, '%Y-%m-%d %H:%i:%s'), str_to_date(s, '%Y-%m-%d'), str_to_date(s, '%Y/%m/%d')) IS NULL THEN 0
              ELSE 1 END //
CREATE FUNCTION newid() RETURNS varchar(36) NOT DETERMINISTIC RETURN uuid() //
CREATE FUNCTION stuff(s longtext, p int, n int, r longtext) RETURNS longtext DETERMINISTIC RETURN insert(s, p, n, r) //
DELIMITER ;

CREATE TABLE `company` (
  `company_id` varchar(255) NULL,
  `company_ch_name` varchar(255) NULL,
  `company_en_name` varchar(255) NULL,
  `company_address` varchar(255) NULL,
  `phone_code` varchar(255) NULL,
  `fax_code` varchar(255) NULL,
  `principal` varchar(255) NULL,
  `machine_code` varchar(255) NULL,
  `serial_no` varchar(255) NULL
);

CREATE TABLE `d_city` (
  `cityid` varchar(255) NOT NULL,
  `cityname` varchar(255) NULL,
  PRIMARY KEY (`cityid`)
);

CREATE TABLE `d_county` (
  `countyid` varchar(255) NOT NULL,
  `countyname` varchar(255) NULL,
  PRIMARY KEY (`countyid`)
);

CREATE TABLE `d_province` (
  `provinceid` varchar(255) NOT NULL,
  `provincename` varchar(255) NULL,
  PRIMARY KEY (`provinceid`)
);

CREATE TABLE `departments` (
  `deptid` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `supdeptid` varchar(255) NULL
);

CREATE TABLE `departs` (
  `depart_id` varchar(255) NULL,
  `inside_id` varchar(255) NULL,
  `group_id` varchar(255) NULL,
  `depart_name` varchar(255) NULL,
  `principal` varchar(255) NULL,
  `emp_prefix` varchar(255) NULL
);

CREATE TABLE `dept` (
  `deptno` varchar(255) NULL,
  `pxno` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `parentno` varchar(255) NULL,
  `deptno2` varchar(255) NULL,
  `edittag` varchar(255) NULL
);

CREATE TABLE `employee` (
  `emp_id` text NULL,
  `emp_fname` text NULL,
  `id_card` text NULL,
  `depart_id` text NULL,
  `birth_date` text NULL,
  `sex` text NULL,
  `phone_code` text NULL,
  `address` text NULL,
  `hire_date` text NULL,
  `status_id` text NULL,
  `leave_date` text NULL,
  `dimission_type_id` text NULL,
  `leave_cause` text NULL,
  `empno` text NULL,
  `empno2` text NULL,
  `pxno` text NULL,
  `cardxlh` text NULL,
  `cardkh` text NULL,
  `cardby` text NULL,
  `issendcard` text NULL,
  `cardvalidtime` text NULL,
  `iscardzx` text NULL,
  `iscardzxtime` text NULL,
  `iccardtype` text NULL,
  `xm` text NULL,
  `xb` text NULL,
  `deptno` text NULL,
  `x1` text NULL,
  `x2` text NULL,
  `x3` text NULL,
  `x4` text NULL,
  `x5` text NULL,
  `x6` text NULL,
  `x7` text NULL,
  `x8` text NULL,
  `x9` text NULL,
  `mz` text NULL,
  `partgroup` text NULL,
  `education` text NULL,
  `zwname` text NULL,
  `sfz` text NULL,
  `mobilnum` text NULL,
  `lxdh` text NULL,
  `jtzz` text NULL,
  `zzdz` text NULL,
  `rzsj` text NULL,
  `lzsj` text NULL,
  `kqkssj` text NULL,
  `yglb` text NULL,
  `yggz` text NULL,
  `zzsf` text NULL,
  `zslb` text NULL,
  `kqlb` text NULL,
  `mjallow` text NULL,
  `mjpw` text NULL,
  `usrname` text NULL,
  `usrpw` text NULL,
  `usradname` text NULL,
  `usradpw` text NULL,
  `rolname` text NULL,
  `qxfw` text NULL,
  `zhyxzt` text NULL,
  `bz` text NULL,
  `photo` longblob NULL,
  `lastedittime` text NULL,
  `edittag` text NULL
);

CREATE TABLE `equcard` (
  `cardno` varchar(255) NULL,
  `emplid` varchar(255) NULL,
  `emplname` varchar(255) NULL,
  `cardtype` varchar(255) NULL,
  `cardstatus` varchar(255) NULL,
  `chgtypeno` varchar(255) NULL,
  `balancevaliddate` varchar(255) NULL,
  `validdate` varchar(255) NULL,
  `pws` varchar(255) NULL,
  `operdate` varchar(255) NULL,
  `operid` varchar(255) NULL,
  `drcardtype` varchar(255) NULL,
  `drteamid` varchar(255) NULL,
  `enddate` varchar(255) NULL
);

CREATE TABLE `hrdept` (
  `deptid` varchar(255) NULL,
  `deptno` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `parentdeptid` varchar(255) NULL,
  `remark` text NULL
);

CREATE TABLE `hremployee` (
  `emplid` varchar(255) NULL,
  `workid` varchar(255) NULL,
  `cardid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `emplname` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `married` varchar(255) NULL,
  `identityid` varchar(255) NULL,
  `canusedoor` varchar(255) NULL,
  `operatetype` varchar(255) NULL,
  `password` varchar(255) NULL,
  `teamid` varchar(255) NULL,
  `shiftid` varchar(255) NULL,
  `ruleid` varchar(255) NULL,
  `weekendid` varchar(255) NULL,
  `holidayenable` varchar(255) NULL,
  `canuseequ` varchar(255) NULL,
  `entrydate` varchar(255) NULL,
  `leaveyn` varchar(255) NULL,
  `leavedate` varchar(255) NULL,
  `remark` text NULL,
  `lastoperid` varchar(255) NULL,
  `lastoperdate` varchar(255) NULL,
  `formaldate` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `tmpaddress` varchar(255) NULL,
  `tmpid` varchar(255) NULL,
  `homeaddress` varchar(255) NULL,
  `contact` varchar(255) NULL
);

CREATE TABLE `hrms_dpt` (
  `dptparnt` varchar(255) NULL,
  `dptprcno` varchar(255) NULL,
  `dptno` varchar(255) NULL,
  `dptname` varchar(255) NULL,
  `dpttypeid` varchar(255) NULL,
  `dptadd` varchar(255) NULL,
  `dptphone` varchar(255) NULL,
  `dptmngr` varchar(255) NULL,
  `dptcntct` varchar(255) NULL,
  `dptcrtdby` varchar(255) NULL,
  `dptcrtdday` varchar(255) NULL,
  `dpthousetype` varchar(255) NULL,
  `dpthousearea` varchar(255) NULL,
  `dpthousecost` varchar(255) NULL,
  `dpthousewatervalue` varchar(255) NULL,
  `dpthouseelectvalue` varchar(255) NULL,
  `dpthousegasvalue` varchar(255) NULL
);

CREATE TABLE `s_bielement` (
  `bielementid` varchar(255) NOT NULL,
  `biobjectid` varchar(255) NULL,
  `bielementname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `bielementtype` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`bielementid`)
);

CREATE TABLE `s_biobject` (
  `biobjectid` varchar(255) NOT NULL,
  `systemid` varchar(255) NULL,
  `moduleid` varchar(255) NULL,
  `biobjectname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `biobjecttype` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`biobjectid`)
);

CREATE TABLE `s_columngroup` (
  `columngroupid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  `groupname` varchar(255) NULL,
  `displayitems` text NULL,
  `description` text NULL,
  PRIMARY KEY (`columngroupid`)
);

CREATE TABLE `s_columnstatus` (
  `columnstatusid` varchar(255) NOT NULL,
  `tablename` varchar(255) NULL,
  `userid` varchar(255) NULL,
  `columnindex` int NULL,
  `columnstatus` varchar(255) NULL,
  `columnwidth` int NULL,
  `aggregatefunction` varchar(255) NULL,
  PRIMARY KEY (`columnstatusid`)
);

CREATE TABLE `s_dbcolumn` (
  `dbcolumnid` varchar(255) NOT NULL,
  `dbobjectid` varchar(255) NULL,
  `dbcolumnname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `datatype` varchar(255) NULL,
  `datalength` varchar(255) NULL,
  `kindname` varchar(255) NULL,
  `defaultvalue` varchar(255) NULL,
  `iskey` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`dbcolumnid`)
);

CREATE TABLE `s_dbobject` (
  `dbobjectid` varchar(255) NOT NULL,
  `systemid` varchar(255) NULL,
  `moduleid` varchar(255) NULL,
  `dbobjectname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `dbobjecttype` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`dbobjectid`)
);

CREATE TABLE `s_dbupdate` (
  `dbupdateid` varchar(255) NOT NULL,
  `versionno` varchar(255) NULL,
  `dbupdateno` int NULL,
  `sqlscript` text NULL,
  `description` text NULL,
  PRIMARY KEY (`dbupdateid`)
);

CREATE TABLE `s_idgenerator` (
  `tablename` varchar(255) NOT NULL,
  `shortname` varchar(255) NULL,
  `length` int NULL,
  `currentcount` int NULL,
  `memo` text NULL,
  PRIMARY KEY (`tablename`)
);

CREATE TABLE `s_module` (
  `moduleid` varchar(255) NOT NULL,
  `systemid` varchar(255) NULL,
  `modulename` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`moduleid`)
);

CREATE TABLE `s_querynode` (
  `querynodeid` varchar(255) NOT NULL,
  `queryname` varchar(255) NULL,
  `querynodename` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  `fieldname` varchar(255) NULL,
  `fieldtype` varchar(255) NULL,
  `kindname` varchar(255) NULL,
  `querydialog` varchar(255) NULL,
  `isvisible` varchar(255) NULL,
  PRIMARY KEY (`querynodeid`)
);

CREATE TABLE `s_soft` (
  `softid` varchar(255) NOT NULL,
  `softname` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`softid`)
);

CREATE TABLE `s_system` (
  `systemid` varchar(255) NOT NULL,
  `systemname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `description` text NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`systemid`)
);

CREATE TABLE `s_uiobject` (
  `uiobjectid` varchar(255) NOT NULL,
  `systemid` varchar(255) NULL,
  `moduleid` varchar(255) NULL,
  `uiobjectname` varchar(255) NULL,
  `chinesename` varchar(255) NULL,
  `uiobjecttype` varchar(255) NULL,
  `description` text NULL,
  `builddate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `manager` varchar(255) NULL,
  PRIMARY KEY (`uiobjectid`)
);

CREATE TABLE `s_updatefile` (
  `updatefileid` varchar(255) NOT NULL,
  `versionnos` varchar(255) NULL,
  `filename` varchar(255) NULL,
  `description` text NULL,
  `sourcefile` longblob NULL,
  PRIMARY KEY (`updatefileid`)
);

CREATE TABLE `s_version` (
  `versionid` varchar(255) NOT NULL,
  `softid` varchar(255) NULL,
  `versionno` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`versionid`)
);

CREATE TABLE `sysinfo` (
  `gb` varchar(255) NULL,
  `sysname` varchar(255) NULL
);

CREATE TABLE `t_account` (
  `accountid` varchar(255) NOT NULL,
  `accountname` varchar(255) NULL,
  `accountstatus` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`accountid`)
);

CREATE TABLE `t_account_dept` (
  `account_deptid` varchar(255) NOT NULL,
  `accountid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  PRIMARY KEY (`account_deptid`)
);

CREATE TABLE `t_activityinfo` (
  `activityinfoid` varchar(255) NOT NULL,
  `activityid` varchar(255) NULL,
  `canaccessbymanager` varchar(255) NULL,
  `canaccessbyparentmanager` varchar(255) NULL,
  PRIMARY KEY (`activityinfoid`)
);

CREATE TABLE `t_addcheckbill` (
  `addcheckbillid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `checkdate` varchar(255) NULL,
  `checktime1` varchar(255) NULL,
  `checktime2` varchar(255) NULL,
  `checktime3` varchar(255) NULL,
  `checktime4` varchar(255) NULL,
  `checktime5` varchar(255) NULL,
  `checktime6` varchar(255) NULL,
  `checktime7` varchar(255) NULL,
  `checktime8` varchar(255) NULL,
  `checktime9` varchar(255) NULL,
  `checktime10` varchar(255) NULL,
  `description` text NULL,
  `status` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  `addchecktype` varchar(255) NULL,
  PRIMARY KEY (`addcheckbillid`)
);

CREATE TABLE `t_adjustprice` (
  `adjustpriceid` varchar(255) NOT NULL,
  `adjustcause` text NULL,
  `adjustprice` varchar(255) NULL,
  PRIMARY KEY (`adjustpriceid`)
);

CREATE TABLE `t_attchangebill` (
  `attchangebillid` varchar(255) NOT NULL,
  `changebillno` varchar(255) NULL,
  `changetype` varchar(255) NULL,
  `reason` text NULL,
  `status` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  PRIMARY KEY (`attchangebillid`)
);

CREATE TABLE `t_attchangeemployee` (
  `attchangeemployeeid` varchar(255) NOT NULL,
  `attchangebillid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  PRIMARY KEY (`attchangeemployeeid`)
);

CREATE TABLE `t_attclass` (
  `attclassid` varchar(255) NOT NULL,
  `attclassname` varchar(255) NULL,
  `checkintime` varchar(255) NULL,
  `checkouttime` varchar(255) NULL,
  `startcheckin` varchar(255) NULL,
  `endcheckin` varchar(255) NULL,
  `startcheckout` varchar(255) NULL,
  `endcheckout` varchar(255) NULL,
  `displaycolor` varchar(255) NULL,
  `lateignore` varchar(255) NULL,
  `leaveignore` varchar(255) NULL,
  `needcheckin` varchar(255) NULL,
  `needcheckout` varchar(255) NULL,
  `countday` varchar(255) NULL,
  `countminute` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`attclassid`)
);

CREATE TABLE `t_attdailyreport` (
  `attdailyreportid` varchar(255) NOT NULL,
  `employeeid` text NULL,
  `reportdate` text NULL,
  `shiftname` text NULL,
  `in1` text NULL,
  `out1` text NULL,
  `in2` text NULL,
  `out2` text NULL,
  `in3` text NULL,
  `out3` text NULL,
  `in4` text NULL,
  `out4` text NULL,
  `in5` text NULL,
  `out5` text NULL,
  `att00` decimal(18,4) NULL,
  `att01` decimal(18,4) NULL,
  `att02` decimal(18,4) NULL,
  `att03` decimal(18,4) NULL,
  `att04` decimal(18,4) NULL,
  `att05` decimal(18,4) NULL,
  `att06` decimal(18,4) NULL,
  `att07` decimal(18,4) NULL,
  `att08` decimal(18,4) NULL,
  `att09` decimal(18,4) NULL,
  `att10` decimal(18,4) NULL,
  `att11` decimal(18,4) NULL,
  `att12` decimal(18,4) NULL,
  `att13` decimal(18,4) NULL,
  `att14` decimal(18,4) NULL,
  `att15` decimal(18,4) NULL,
  `att16` decimal(18,4) NULL,
  `att17` decimal(18,4) NULL,
  `att18` decimal(18,4) NULL,
  `att19` decimal(18,4) NULL,
  `att20` decimal(18,4) NULL,
  `att21` decimal(18,4) NULL,
  `att22` decimal(18,4) NULL,
  `att23` decimal(18,4) NULL,
  `att24` decimal(18,4) NULL,
  `att25` decimal(18,4) NULL,
  `att26` decimal(18,4) NULL,
  `att27` decimal(18,4) NULL,
  `att28` decimal(18,4) NULL,
  `att29` decimal(18,4) NULL,
  `att30` decimal(18,4) NULL,
  `att31` decimal(18,4) NULL,
  `att32` decimal(18,4) NULL,
  `att33` decimal(18,4) NULL,
  `att34` decimal(18,4) NULL,
  `att35` decimal(18,4) NULL,
  `att36` decimal(18,4) NULL,
  `att37` decimal(18,4) NULL,
  `att38` decimal(18,4) NULL,
  `att39` decimal(18,4) NULL,
  `att40` decimal(18,4) NULL,
  `att41` decimal(18,4) NULL,
  `att42` decimal(18,4) NULL,
  `att43` decimal(18,4) NULL,
  `att44` decimal(18,4) NULL,
  `att45` decimal(18,4) NULL,
  `att46` decimal(18,4) NULL,
  `att47` decimal(18,4) NULL,
  `att48` decimal(18,4) NULL,
  `att49` decimal(18,4) NULL,
  `attstring00` text NULL,
  `attstring01` text NULL,
  `attstring02` text NULL,
  `attstring03` text NULL,
  `attstring04` text NULL,
  `attstring05` text NULL,
  `attstring06` text NULL,
  `attstring07` text NULL,
  `attstring08` text NULL,
  `attstring09` text NULL,
  `status` text NULL,
  `description` text NULL,
  `attclass1` text NULL,
  `attclass2` text NULL,
  `attclass3` text NULL,
  `attclass4` text NULL,
  `attclass5` text NULL,
  `countovertime1` text NULL,
  `countovertime2` text NULL,
  `countovertime3` text NULL,
  `countovertime4` text NULL,
  `countovertime5` text NULL,
  `dayofweek` text NULL,
  PRIMARY KEY (`attdailyreportid`)
);

CREATE TABLE `t_attendance` (
  `attendanceid` varchar(255) NOT NULL,
  `workmonth` text NULL,
  `employeeid` text NULL,
  `employeeno` text NULL,
  `att00` decimal(18,4) NULL,
  `att01` decimal(18,4) NULL,
  `att02` decimal(18,4) NULL,
  `att03` decimal(18,4) NULL,
  `att04` decimal(18,4) NULL,
  `att05` decimal(18,4) NULL,
  `att06` decimal(18,4) NULL,
  `att07` decimal(18,4) NULL,
  `att08` decimal(18,4) NULL,
  `att09` decimal(18,4) NULL,
  `att10` decimal(18,4) NULL,
  `att11` decimal(18,4) NULL,
  `att12` decimal(18,4) NULL,
  `att13` decimal(18,4) NULL,
  `att14` decimal(18,4) NULL,
  `att15` decimal(18,4) NULL,
  `att16` decimal(18,4) NULL,
  `att17` decimal(18,4) NULL,
  `att18` decimal(18,4) NULL,
  `att19` decimal(18,4) NULL,
  `att20` decimal(18,4) NULL,
  `att21` decimal(18,4) NULL,
  `att22` decimal(18,4) NULL,
  `att23` decimal(18,4) NULL,
  `att24` decimal(18,4) NULL,
  `att25` decimal(18,4) NULL,
  `att26` decimal(18,4) NULL,
  `att27` decimal(18,4) NULL,
  `att28` decimal(18,4) NULL,
  `att29` decimal(18,4) NULL,
  `att30` decimal(18,4) NULL,
  `att31` decimal(18,4) NULL,
  `att32` decimal(18,4) NULL,
  `att33` decimal(18,4) NULL,
  `att34` decimal(18,4) NULL,
  `att35` decimal(18,4) NULL,
  `att36` decimal(18,4) NULL,
  `att37` decimal(18,4) NULL,
  `att38` decimal(18,4) NULL,
  `att39` decimal(18,4) NULL,
  `att40` decimal(18,4) NULL,
  `att41` decimal(18,4) NULL,
  `att42` decimal(18,4) NULL,
  `att43` decimal(18,4) NULL,
  `att44` decimal(18,4) NULL,
  `att45` decimal(18,4) NULL,
  `att46` decimal(18,4) NULL,
  `att47` decimal(18,4) NULL,
  `att48` decimal(18,4) NULL,
  `att49` decimal(18,4) NULL,
  `att50` decimal(18,4) NULL,
  `att51` decimal(18,4) NULL,
  `att52` decimal(18,4) NULL,
  `att53` decimal(18,4) NULL,
  `att54` decimal(18,4) NULL,
  `att55` decimal(18,4) NULL,
  `att56` decimal(18,4) NULL,
  `att57` decimal(18,4) NULL,
  `att58` decimal(18,4) NULL,
  `att59` decimal(18,4) NULL,
  `description` text NULL,
  PRIMARY KEY (`attendanceid`)
);

CREATE TABLE `t_attendanceitem` (
  `attendanceitemid` varchar(255) NOT NULL,
  `itemname` varchar(255) NULL,
  `columnname` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`attendanceitemid`)
);

CREATE TABLE `t_attfingerprint` (
  `attfingerprintid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `fingerindex` int NULL,
  `textprint` text NULL,
  `imageprint` longblob NULL,
  `description` text NULL,
  `downloadtime` varchar(255) NULL,
  PRIMARY KEY (`attfingerprintid`)
);

CREATE TABLE `t_attleavebill` (
  `attleavebillid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `leavetype` varchar(255) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `countdays` varchar(255) NULL,
  `reason` text NULL,
  `status` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  `description` text NULL,
  `leavebillno` varchar(255) NULL,
  `timeradio` varchar(255) NULL,
  `countminutes` varchar(255) NULL,
  PRIMARY KEY (`attleavebillid`)
);

CREATE TABLE `t_attleavetype` (
  `attleavetypeid` varchar(255) NOT NULL,
  `attleavetype` varchar(255) NULL,
  `timeratio` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`attleavetypeid`)
);

CREATE TABLE `t_attmachine` (
  `attmachineid` varchar(255) NOT NULL,
  `attmachineno` varchar(255) NULL,
  `machinename` varchar(255) NULL,
  `spec` varchar(255) NULL,
  `connecttype` varchar(255) NULL,
  `ipaddress` varchar(255) NULL,
  `serialport` varchar(255) NULL,
  `description` text NULL,
  `sdktype` varchar(255) NULL,
  `commpwd` varchar(255) NULL,
  `baudrate` varchar(255) NULL,
  `ipport` varchar(255) NULL,
  PRIMARY KEY (`attmachineid`)
);

CREATE TABLE `t_attmonthreport` (
  `attmonthreportid` varchar(255) NOT NULL,
  `employeeid` text NULL,
  `workmonth` text NULL,
  `startdate` text NULL,
  `enddate` text NULL,
  `att00` decimal(18,4) NULL,
  `att01` decimal(18,4) NULL,
  `att02` decimal(18,4) NULL,
  `att03` decimal(18,4) NULL,
  `att04` decimal(18,4) NULL,
  `att05` decimal(18,4) NULL,
  `att06` decimal(18,4) NULL,
  `att07` decimal(18,4) NULL,
  `att08` decimal(18,4) NULL,
  `att09` decimal(18,4) NULL,
  `att10` decimal(18,4) NULL,
  `att11` decimal(18,4) NULL,
  `att12` decimal(18,4) NULL,
  `att13` decimal(18,4) NULL,
  `att14` decimal(18,4) NULL,
  `att15` decimal(18,4) NULL,
  `att16` decimal(18,4) NULL,
  `att17` decimal(18,4) NULL,
  `att18` decimal(18,4) NULL,
  `att19` decimal(18,4) NULL,
  `att20` decimal(18,4) NULL,
  `att21` decimal(18,4) NULL,
  `att22` decimal(18,4) NULL,
  `att23` decimal(18,4) NULL,
  `att24` decimal(18,4) NULL,
  `att25` decimal(18,4) NULL,
  `att26` decimal(18,4) NULL,
  `att27` decimal(18,4) NULL,
  `att28` decimal(18,4) NULL,
  `att29` decimal(18,4) NULL,
  `att30` decimal(18,4) NULL,
  `att31` decimal(18,4) NULL,
  `att32` decimal(18,4) NULL,
  `att33` decimal(18,4) NULL,
  `att34` decimal(18,4) NULL,
  `att35` decimal(18,4) NULL,
  `att36` decimal(18,4) NULL,
  `att37` decimal(18,4) NULL,
  `att38` decimal(18,4) NULL,
  `att39` decimal(18,4) NULL,
  `att40` decimal(18,4) NULL,
  `att41` decimal(18,4) NULL,
  `att42` decimal(18,4) NULL,
  `att43` decimal(18,4) NULL,
  `att44` decimal(18,4) NULL,
  `att45` decimal(18,4) NULL,
  `att46` decimal(18,4) NULL,
  `att47` decimal(18,4) NULL,
  `att48` decimal(18,4) NULL,
  `att49` decimal(18,4) NULL,
  `attstring00` text NULL,
  `attstring01` text NULL,
  `attstring02` text NULL,
  `attstring03` text NULL,
  `attstring04` text NULL,
  `attstring05` text NULL,
  `attstring06` text NULL,
  `attstring07` text NULL,
  `attstring08` text NULL,
  `attstring09` text NULL,
  `status` text NULL,
  `description` text NULL,
  `att50` decimal(18,4) NULL,
  `att51` decimal(18,4) NULL,
  `att52` decimal(18,4) NULL,
  `att53` decimal(18,4) NULL,
  `att54` decimal(18,4) NULL,
  `att55` decimal(18,4) NULL,
  `att56` decimal(18,4) NULL,
  `att57` decimal(18,4) NULL,
  `att58` decimal(18,4) NULL,
  `att59` decimal(18,4) NULL,
  `attstring10` text NULL,
  `attstring11` text NULL,
  `attstring12` text NULL,
  `attstring13` text NULL,
  `attstring14` text NULL,
  `attstring15` text NULL,
  `attstring16` text NULL,
  `attstring17` text NULL,
  `attstring18` text NULL,
  `attstring19` text NULL,
  `attstring20` text NULL,
  `attstring21` text NULL,
  `attstring22` text NULL,
  `attstring23` text NULL,
  `attstring24` text NULL,
  `attstring25` text NULL,
  `attstring26` text NULL,
  `attstring27` text NULL,
  `attstring28` text NULL,
  `attstring29` text NULL,
  `attstring30` text NULL,
  `attstring31` text NULL,
  `attstring32` text NULL,
  `attstring33` text NULL,
  `attstring34` text NULL,
  `attstring35` text NULL,
  `attstring36` text NULL,
  `attstring37` text NULL,
  `attstring38` text NULL,
  `attstring39` text NULL,
  PRIMARY KEY (`attmonthreportid`)
);

CREATE TABLE `t_attovertimebill` (
  `attovertimebillid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `overtimetype` varchar(255) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `countminute` varchar(255) NULL,
  `status` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  `description` text NULL,
  `overtimebillno` varchar(255) NULL,
  `timeratio` varchar(255) NULL,
  PRIMARY KEY (`attovertimebillid`)
);

CREATE TABLE `t_attparam` (
  `attparamid` varchar(255) NOT NULL,
  `paramtype` varchar(255) NULL,
  `paramname` varchar(255) NULL,
  `paramvalue` text NULL,
  `description` text NULL,
  PRIMARY KEY (`attparamid`)
);

CREATE TABLE `t_attrawrecord` (
  `attrawrecordid` int NOT NULL,
  `attmachineid` varchar(255) NULL,
  `cardno` varchar(255) NULL,
  `checkdate` varchar(255) NULL,
  `checktime` varchar(255) NULL,
  `checktype` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`attrawrecordid`)
);

CREATE TABLE `t_attrecord` (
  `attrecordid` int NOT NULL,
  `attmachineid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `cardno` varchar(255) NULL,
  `checkdate` varchar(255) NULL,
  `checktime` varchar(255) NULL,
  `checktype` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`attrecordid`)
);

CREATE TABLE `t_attuserinfo` (
  `attuserinfoid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `enrollno` varchar(255) NULL,
  `cardno` varchar(255) NULL,
  `amount` decimal(18,4) NULL,
  `password` varchar(255) NULL,
  `privilege` varchar(255) NULL,
  `description` text NULL,
  `cardstatus` varchar(255) NULL,
  PRIMARY KEY (`attuserinfoid`)
);

CREATE TABLE `t_bankaccount` (
  `bankaccountid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `accountno` varchar(255) NULL,
  `bankname` varchar(255) NULL,
  `accoutname` varchar(255) NULL,
  PRIMARY KEY (`bankaccountid`)
);

CREATE TABLE `t_basesalaryfactorref` (
  `basesalaryfactorrefid` varchar(255) NOT NULL,
  `factorname` varchar(255) NULL,
  `basesalary` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`basesalaryfactorrefid`)
);

CREATE TABLE `t_bed` (
  `bedid` varchar(255) NOT NULL,
  `roomid` varchar(255) NULL,
  `bedno` varchar(255) NULL,
  `bedstatus` varchar(255) NULL,
  `employeeid` varchar(255) NULL DEFAULT '',
  `startdate` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`bedid`)
);

CREATE TABLE `t_borrow` (
  `borrowid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `employeeno` varchar(255) NULL,
  `employeename` varchar(255) NULL,
  `warehouseman` varchar(255) NULL,
  `assessor` varchar(255) NULL,
  `borrowdate` varchar(255) NULL,
  `description` text NULL,
  `status` varchar(255) NULL,
  PRIMARY KEY (`borrowid`)
);

CREATE TABLE `t_borrowdetail` (
  `borrowdetailsid` varchar(255) NOT NULL,
  `borrowid` varchar(255) NULL,
  `resid` varchar(255) NULL,
  `resourcename` varchar(255) NULL,
  `units` varchar(255) NULL,
  `price` decimal(18,4) NULL,
  `amount` decimal(18,4) NULL,
  `total` decimal(18,4) NULL,
  `needreturn` varchar(255) NULL,
  `hasreturn` varchar(255) NULL,
  `returndate` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`borrowdetailsid`)
);

CREATE TABLE `t_changeafterdetail` (
  `changeafterdetailid` int NOT NULL,
  `attchangebillid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `attclassid` varchar(255) NULL,
  `countovertime` int NULL,
  `description` text NULL,
  PRIMARY KEY (`changeafterdetailid`)
);

CREATE TABLE `t_changebeforedetail` (
  `changebeforedetailid` int NOT NULL,
  `attchangebillid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `attclassid` varchar(255) NULL,
  `countovertime` int NULL,
  `description` text NULL,
  PRIMARY KEY (`changebeforedetailid`)
);

CREATE TABLE `t_chargerecord` (
  `chargerecordid` varchar(255) NOT NULL,
  `chargedate` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `cardno` varchar(255) NULL,
  `chargetype` varchar(255) NULL,
  `oldbalance` decimal(18,4) NULL,
  `chargeamount` decimal(18,4) NULL,
  `newbalance` decimal(18,4) NULL,
  `machineid` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`chargerecordid`)
);

CREATE TABLE `t_columndefinition` (
  `columndefinitionid` varchar(255) NOT NULL,
  `dbobjectname` varchar(255) NULL,
  `dbcolumnname` varchar(255) NULL,
  `datatype` varchar(255) NULL,
  `datalength` varchar(255) NULL,
  `kindname` varchar(255) NULL,
  `defaultvalue` varchar(255) NULL,
  `iskey` varchar(255) NULL,
  `description` text NULL,
  `chinesename` varchar(255) NULL,
  PRIMARY KEY (`columndefinitionid`)
);

CREATE TABLE `t_consumemachine` (
  `consumemachineid` varchar(255) NOT NULL,
  `machineno` varchar(255) NULL,
  `machinename` varchar(255) NULL,
  `spec` varchar(255) NULL,
  `connecttype` varchar(255) NULL,
  `ipaddress` varchar(255) NULL,
  `serialno` varchar(255) NULL,
  `registerno` varchar(255) NULL,
  `sdktype` varchar(255) NULL,
  `commpwd` varchar(255) NULL,
  `description` text NULL,
  `baudrate` varchar(255) NULL,
  `ipport` varchar(255) NULL,
  PRIMARY KEY (`consumemachineid`)
);

CREATE TABLE `t_consumerecord` (
  `consumerecordid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `cardno` varchar(255) NULL,
  `consumedate` varchar(255) NULL,
  `consumetime` varchar(255) NULL,
  `consumeamount` decimal(18,4) NULL,
  `balance` decimal(18,4) NULL,
  `machineid` varchar(255) NULL,
  `description` text NULL,
  `auditor` varchar(255) NULL,
  `consumetype` varchar(255) NULL,
  PRIMARY KEY (`consumerecordid`)
);

CREATE TABLE `t_contract` (
  `contractid` varchar(255) NOT NULL,
  `contracttype` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `signdate` varchar(255) NULL,
  `contractname` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `description` text NULL,
  `status` varchar(255) NULL,
  `documentid` varchar(255) NULL,
  `hasenddate` varchar(255) NULL,
  `diffnumber` varchar(255) NULL,
  `fileno` varchar(255) NULL,
  PRIMARY KEY (`contractid`)
);

CREATE TABLE `t_course` (
  `courseid` varchar(255) NOT NULL,
  `coursename` varchar(255) NULL,
  `coursetype` varchar(255) NULL,
  `description` text NULL,
  `documentid` varchar(255) NULL,
  PRIMARY KEY (`courseid`)
);

CREATE TABLE `t_customercolumn` (
  `empid` varchar(255) NOT NULL,
  `登记离职日期` varchar(255) NULL,
  PRIMARY KEY (`empid`)
);

CREATE TABLE `t_customercolumn_contract` (
  `customercolumn_contractid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_contractid`)
);

CREATE TABLE `t_customercolumn_education` (
  `customercolumn_educationid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_educationid`)
);

CREATE TABLE `t_customercolumn_emprecruit` (
  `customercolumn_emprecruitid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_emprecruitid`)
);

CREATE TABLE `t_customercolumn_insurance` (
  `customercolumn_insuranceid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_insuranceid`)
);

CREATE TABLE `t_customercolumn_insuranceeffect` (
  `customercolumn_insuranceeffectid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_insuranceeffectid`)
);

CREATE TABLE `t_customercolumn_piecepaycard` (
  `customercolumn_piecepaycardid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_piecepaycardid`)
);

CREATE TABLE `t_customercolumn_piecepaydetail` (
  `customercolumn_piecepaydetailid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_piecepaydetailid`)
);

CREATE TABLE `t_customercolumn_recruitlist` (
  `customercolumn_recruitlistid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_recruitlistid`)
);

CREATE TABLE `t_customercolumn_reward` (
  `customercolumn_rewardid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_rewardid`)
);

CREATE TABLE `t_customercolumn_training` (
  `customercolumn_trainingid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_trainingid`)
);

CREATE TABLE `t_customercolumn_trainingplan` (
  `customercolumn_trainingplanid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_trainingplanid`)
);

CREATE TABLE `t_customercolumn_workexperience` (
  `customercolumn_workexperienceid` varchar(255) NOT NULL,
  PRIMARY KEY (`customercolumn_workexperienceid`)
);

CREATE TABLE `t_custometable1` (
  `custometable1id` varchar(255) NOT NULL,
  PRIMARY KEY (`custometable1id`)
);

CREATE TABLE `t_custometable2` (
  `custometable2id` varchar(255) NOT NULL,
  PRIMARY KEY (`custometable2id`)
);

CREATE TABLE `t_custometable3` (
  `custometable3id` varchar(255) NOT NULL,
  PRIMARY KEY (`custometable3id`)
);

CREATE TABLE `t_dailyreportitem` (
  `dayreportitemid` varchar(255) NOT NULL,
  `itemname` varchar(255) NULL,
  `displayformular` text NULL,
  `dbformular` text NULL,
  `description` text NULL,
  `orderid` int NULL,
  `digit` varchar(255) NULL,
  `itemtype` varchar(255) NULL,
  `hascolor` varchar(255) NULL,
  `comparation` varchar(255) NULL,
  `comparevalue` varchar(255) NULL,
  PRIMARY KEY (`dayreportitemid`)
);

CREATE TABLE `t_dbscript` (
  `dbscriptid` varchar(255) NOT NULL,
  `scriptname` text NULL,
  `conntype` varchar(255) NULL,
  `connstring` varchar(255) NULL,
  `script` text NULL,
  `description` text NULL,
  PRIMARY KEY (`dbscriptid`)
);

CREATE TABLE `t_deptchange` (
  `deptchangeid` varchar(255) NOT NULL,
  `changedate` varchar(255) NULL,
  `changetype` varchar(255) NULL,
  `operator` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `parentdeptid` varchar(255) NULL,
  `manager` varchar(255) NULL,
  `parentmanager` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `description` text NULL,
  `status` varchar(255) NULL,
  PRIMARY KEY (`deptchangeid`)
);

CREATE TABLE `t_deptposition` (
  `deptpositionid` varchar(255) NOT NULL,
  `deptid` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `description` text NULL,
  `documentid` varchar(255) NULL,
  `establishment` varchar(255) NULL,
  `showalarm` varchar(255) NULL,
  `autorecruit` varchar(255) NULL,
  PRIMARY KEY (`deptpositionid`)
);

CREATE TABLE `t_deptposition_activity` (
  `deptposition_acitivityid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `activityid` varchar(255) NULL,
  PRIMARY KEY (`deptposition_acitivityid`)
);

CREATE TABLE `t_deptprefix` (
  `deptid` varchar(255) NOT NULL,
  `prefix` varchar(255) NULL,
  `digit` varchar(255) NULL,
  `firstnumber` varchar(255) NULL,
  `remarks` text NULL,
  PRIMARY KEY (`deptid`)
);

CREATE TABLE `t_deptshift` (
  `deptshiftid` varchar(255) NOT NULL,
  `shiftid` varchar(255) NULL,
  PRIMARY KEY (`deptshiftid`)
);

CREATE TABLE `t_document` (
  `documentid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `documentname` varchar(255) NULL,
  `documenttype` varchar(255) NULL,
  `filename` varchar(255) NULL,
  `iscopied` varchar(255) NULL,
  `reminderdate` varchar(255) NULL,
  `createdate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `description` text NULL,
  `associatedid` varchar(255) NULL,
  `sourcefile` longblob NULL,
  PRIMARY KEY (`documentid`)
);

CREATE TABLE `t_dormitory` (
  `dormitoryid` varchar(255) NOT NULL,
  `dormitoryname` varchar(255) NULL,
  `dormitoryaddress` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`dormitoryid`)
);

CREATE TABLE `t_education` (
  `educationid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `degree` varchar(255) NULL,
  `shoolname` varchar(255) NULL,
  `major` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`educationid`)
);

CREATE TABLE `t_emp` (
  `fitemid` varchar(255) NULL,
  `fgender` varchar(255) NULL,
  `fbirthday` varchar(255) NULL,
  `femail` varchar(255) NULL,
  `faddress` varchar(255) NULL,
  `fphone` varchar(255) NULL,
  `fid` varchar(255) NULL,
  `fduty` varchar(255) NULL,
  `fdegree` varchar(255) NULL,
  `fhiredate` varchar(255) NULL,
  `fleavedate` varchar(255) NULL,
  `fempgroupid` varchar(255) NULL,
  `fitemdepid` varchar(255) NULL,
  `fbankid` varchar(255) NULL,
  `fbankaccount` varchar(255) NULL,
  `fnote` text NULL,
  `fbrno` varchar(255) NULL,
  `fname` varchar(255) NULL,
  `fparentid` varchar(255) NULL,
  `fdeleted` varchar(255) NULL,
  `fdepartmentid` varchar(255) NULL,
  `fempgroup` varchar(255) NULL,
  `fnumber` varchar(255) NULL,
  `fshortnumber` varchar(255) NULL,
  `fiscreditmgr` varchar(255) NULL,
  `fcreditperiod` varchar(255) NULL,
  `fcreditlevel` varchar(255) NULL,
  `fprofessionalgroup` varchar(255) NULL,
  `foperationgroup` varchar(255) NULL,
  `fmodifytime` varchar(255) NULL,
  `fjobtypeid` varchar(255) NULL,
  `fallotpercent` varchar(255) NULL,
  `fcreditdays` varchar(255) NULL,
  `fcreditamount` varchar(255) NULL,
  `fotheraracctid` varchar(255) NULL,
  `fotherapacctid` varchar(255) NULL,
  `fprearacctid` varchar(255) NULL,
  `fpreapacctid` varchar(255) NULL,
  `fmobilephone` varchar(255) NULL
);

CREATE TABLE `t_employee` (
  `employeeid` varchar(255) NOT NULL,
  `employeeno` varchar(255) NULL,
  `employeename` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `idcardno` varchar(255) NULL,
  `tempidcardno` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `people` varchar(255) NULL,
  `marriage` varchar(255) NULL,
  `politics` varchar(255) NULL,
  `birthplace` varchar(255) NULL,
  `lastschool` varchar(255) NULL,
  `major` varchar(255) NULL,
  `degree` varchar(255) NULL,
  `pictureid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `positionpay` varchar(255) NULL,
  `title` varchar(255) NULL,
  `positiontype` varchar(255) NULL,
  `employeetype` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `servicelength` varchar(255) NULL,
  `basesalary` varchar(255) NULL,
  `mobile` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `email` varchar(255) NULL,
  `contactaddress` varchar(255) NULL,
  `address` varchar(255) NULL,
  `othercontact` varchar(255) NULL,
  `templength` varchar(255) NULL,
  `description` text NULL,
  `outdate` varchar(255) NULL,
  `status` varchar(255) NULL,
  `leavetype` varchar(255) NULL,
  `positionpayfactor` varchar(255) NULL,
  `leavecause` text NULL,
  `oid` int NULL,
  `iccardno` varchar(255) NULL,
  `hassalary` varchar(255) NULL,
  `basesalaryfactor` varchar(255) NULL,
  PRIMARY KEY (`employeeid`)
);

CREATE TABLE `t_employeeaccount` (
  `employeeaccountid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `accountid` varchar(255) NULL,
  PRIMARY KEY (`employeeaccountid`)
);

CREATE TABLE `t_employeefees` (
  `employeefeesid` varchar(255) NOT NULL,
  `employeefeesmonth` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `waterfees` decimal(18,4) NULL,
  `elecfees` decimal(18,4) NULL,
  `managefees` decimal(18,4) NULL,
  `description` text NULL,
  PRIMARY KEY (`employeefeesid`)
);

CREATE TABLE `t_employeeshift` (
  `employeeshiftid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `shiftid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `shifttype` varchar(255) NULL,
  PRIMARY KEY (`employeeshiftid`)
);

CREATE TABLE `t_emprecruit` (
  `recruitid` varchar(255) NOT NULL,
  `deptid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `employeename` varchar(255) NULL,
  `idcardno` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `people` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `birthplace` varchar(255) NULL,
  `tempidcardno` varchar(255) NULL,
  `politics` varchar(255) NULL,
  `degree` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `mobile` varchar(255) NULL,
  `email` varchar(255) NULL,
  `othercontact` varchar(255) NULL,
  `address` varchar(255) NULL,
  `contactaddress` varchar(255) NULL,
  `resume` text NULL,
  `indate` varchar(255) NULL,
  `currentstate` varchar(255) NULL,
  `marriage` varchar(255) NULL,
  `lastschool` varchar(255) NULL,
  `major` varchar(255) NULL,
  `remark` text NULL,
  `netresumeno` text NULL,
  `recruitlistid` varchar(255) NULL,
  `sourcename` varchar(255) NULL,
  `photo` longblob NULL,
  PRIMARY KEY (`recruitid`)
);

CREATE TABLE `t_endtryoutapply` (
  `endtryoutapplyid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `traininglist` varchar(255) NULL,
  `evaluation` text NULL,
  `endtryouttype` varchar(255) NULL,
  `newenddate` varchar(255) NULL,
  `disagreereason` text NULL,
  `trainingmark` varchar(255) NULL,
  `positionsalary` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `basesalary` varchar(255) NULL,
  `basesalaryfactor` varchar(255) NULL,
  `positionfactor` varchar(255) NULL,
  PRIMARY KEY (`endtryoutapplyid`)
);

CREATE TABLE `t_evaluation` (
  `evaluationid` varchar(255) NOT NULL,
  `evaluationaccountid` text NULL,
  `cycle` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`evaluationid`)
);

CREATE TABLE `t_evaluationaccount` (
  `evaluationaccountid` varchar(255) NOT NULL,
  `accountname` varchar(255) NULL,
  `cycletype` varchar(255) NULL,
  `objecttype` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`evaluationaccountid`)
);

CREATE TABLE `t_evaluationdetail` (
  `evaluationdetailid` varchar(255) NOT NULL,
  `evaluationid` text NULL,
  `evaluationdate` text NULL,
  `objectid` varchar(255) NULL,
  `itemname` varchar(255) NULL,
  `pelevelvalue` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`evaluationdetailid`)
);

CREATE TABLE `t_evaluationitem` (
  `evaluationitemid` varchar(255) NOT NULL,
  `evaluationaccountid` text NULL,
  `itemname` varchar(255) NULL,
  `parentitemname` varchar(255) NULL,
  `itemtype` varchar(255) NULL,
  `displayformular` text NULL,
  `dbformular` text NULL,
  `weight` varchar(255) NULL,
  `description` text NULL,
  `orderid` int NULL,
  PRIMARY KEY (`evaluationitemid`)
);

CREATE TABLE `t_familymember` (
  `familymemberid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `membername` varchar(255) NULL,
  `relationship` varchar(255) NULL,
  `workplace` varchar(255) NULL,
  `postion` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `description` text NULL,
  `membertype` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `address` varchar(255) NULL,
  PRIMARY KEY (`familymemberid`)
);

CREATE TABLE `t_function` (
  `functionid` varchar(255) NOT NULL,
  `functionname` varchar(255) NULL,
  `functiontype` varchar(255) NULL,
  `functionformula` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`functionid`)
);

CREATE TABLE `t_holiday` (
  `holidayid` varchar(255) NOT NULL,
  `holidayname` varchar(255) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `holidaytype` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`holidayid`)
);

CREATE TABLE `t_insurance` (
  `insuranceid` varchar(255) NOT NULL,
  `insurancename` varchar(255) NULL,
  `periods` varchar(255) NULL,
  `defaultamount` varchar(255) NULL,
  `personalrate` varchar(255) NULL,
  `personalamount` varchar(255) NULL,
  `companyrate` varchar(255) NULL,
  `companyamount` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`insuranceid`)
);

CREATE TABLE `t_insuranceeffect` (
  `insuranceeffectid` varchar(255) NOT NULL,
  `insuranceregisterid` varchar(255) NULL,
  `effectdate` varchar(255) NULL,
  `expirationdate` varchar(255) NULL,
  `amount` decimal(18,4) NULL,
  `personalamount` varchar(255) NULL,
  `companyamount` varchar(255) NULL,
  `salarymonth` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`insuranceeffectid`)
);

CREATE TABLE `t_insuranceregister` (
  `insuranceregisterid` varchar(255) NOT NULL,
  `registerdate` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `insurancename` varchar(255) NULL,
  `insuranceno` varchar(255) NULL,
  `defaultamount` varchar(255) NULL,
  `personalamount` varchar(255) NULL,
  `companyamount` varchar(255) NULL,
  `lasteffectdate` varchar(255) NULL,
  `expirationdate` varchar(255) NULL,
  `description` text NULL,
  `iscancel` varchar(255) NULL,
  `canceldate` varchar(255) NULL,
  `cancelcause` text NULL,
  `periods` varchar(255) NULL,
  PRIMARY KEY (`insuranceregisterid`)
);

CREATE TABLE `t_issuemachine` (
  `issuemachineid` varchar(255) NOT NULL,
  `machineno` varchar(255) NULL,
  `machinename` varchar(255) NULL,
  `spec` varchar(255) NULL,
  `connecttype` varchar(255) NULL,
  `ipaddress` varchar(255) NULL,
  `sdktype` varchar(255) NULL,
  `commpwd` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`issuemachineid`)
);

CREATE TABLE `t_item` (
  `fitemid` varchar(255) NULL,
  `fitemclassid` varchar(255) NULL,
  `fexternid` varchar(255) NULL,
  `fnumber` varchar(255) NULL,
  `fparentid` varchar(255) NULL,
  `flevel` varchar(255) NULL,
  `fdetail` text NULL,
  `fname` varchar(255) NULL,
  `funused` varchar(255) NULL,
  `fbrno` varchar(255) NULL,
  `ffullnumber` varchar(255) NULL,
  `fdiff` varchar(255) NULL,
  `fdeleted` varchar(255) NULL,
  `fshortnumber` varchar(255) NULL,
  `ffullname` varchar(255) NULL,
  `uuid` varchar(255) NULL,
  `fgrcommonid` varchar(255) NULL,
  `fsystemtype` varchar(255) NULL,
  `fusesign` varchar(255) NULL,
  `fchkuserid` varchar(255) NULL,
  `faccessory` varchar(255) NULL,
  `fgrcontrol` varchar(255) NULL,
  `fmodifytime` varchar(255) NULL
);

CREATE TABLE `t_itemformat` (
  `itemformatid` varchar(255) NOT NULL,
  `itemformatname` varchar(255) NULL,
  `accountid` varchar(255) NULL,
  `displayitems` text NULL,
  `payeditemname` varchar(255) NULL,
  `payedtaxitemname` varchar(255) NULL,
  PRIMARY KEY (`itemformatid`)
);

CREATE TABLE `t_leaveapply` (
  `leaveapplyid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `leavetype` varchar(255) NULL,
  `leavedate` varchar(255) NULL,
  `leavecause` text NULL,
  `leavedesc` varchar(255) NULL,
  `employeesay` varchar(255) NULL,
  `companysay` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`leaveapplyid`)
);

CREATE TABLE `t_lodginghistory` (
  `lodginghistoryid` varchar(255) NOT NULL,
  `dormitoryname` varchar(255) NULL,
  `dormitoryaddress` varchar(255) NULL,
  `roomno` varchar(255) NULL,
  `bedno` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `employeeno` varchar(255) NULL,
  `employeename` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`lodginghistoryid`)
);

CREATE TABLE `t_lostcard` (
  `lostcardid` varchar(255) NOT NULL,
  `lostdate` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `lostcardno` varchar(255) NULL,
  `replacedate` varchar(255) NULL,
  `machineids` varchar(255) NULL,
  `newcardno` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`lostcardid`)
);

CREATE TABLE `t_marry` (
  `marryid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `ismarry` varchar(255) NULL,
  `marrynumber` varchar(255) NULL,
  `goodlength` varchar(255) NULL,
  `checkupdate` varchar(255) NULL,
  `beardetails` varchar(255) NULL,
  `birthstep` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`marryid`)
);

CREATE TABLE `t_monthconfig` (
  `monthconfigid` varchar(255) NOT NULL,
  `workmonth` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`monthconfigid`)
);

CREATE TABLE `t_monthreportitem` (
  `monthreportitemid` varchar(255) NOT NULL,
  `itemname` varchar(255) NULL,
  `displayformular` text NULL,
  `dbformular` text NULL,
  `description` text NULL,
  `orderid` int NULL,
  `digit` varchar(255) NULL,
  `itemtype` varchar(255) NULL,
  `hascolor` varchar(255) NULL,
  `comparation` varchar(255) NULL,
  `comparevalue` varchar(255) NULL,
  PRIMARY KEY (`monthreportitemid`)
);

CREATE TABLE `t_overtimetype` (
  `overtimetypeid` varchar(255) NOT NULL,
  `overtimetype` varchar(255) NULL,
  `timeratio` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`overtimetypeid`)
);

CREATE TABLE `t_parttimejob` (
  `parttimejobid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `accountid` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`parttimejobid`)
);

CREATE TABLE `t_payeditemformat` (
  `payeditemformatid` varchar(255) NOT NULL,
  `salarydate` varchar(255) NULL,
  `itemformatid` varchar(255) NULL,
  `payeddate` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`payeditemformatid`)
);

CREATE TABLE `t_peitem` (
  `peitemid` varchar(255) NOT NULL,
  `itemcode` varchar(255) NULL,
  `itemname` varchar(255) NULL,
  `itemclass` varchar(255) NULL,
  `description` text NULL,
  `displayformular` text NULL,
  `dbformular` text NULL,
  PRIMARY KEY (`peitemid`)
);

CREATE TABLE `t_pelevel` (
  `pelevelid` varchar(255) NOT NULL,
  `pelevelname` varchar(255) NULL,
  `pelevelvalue` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`pelevelid`)
);

CREATE TABLE `t_performance` (
  `performanceid` varchar(255) NOT NULL,
  `employeeid` text NULL,
  `peruleid` text NULL,
  `performancedate` text NULL,
  `peitem00` text NULL,
  `peitem01` text NULL,
  `peitem02` text NULL,
  `peitem03` text NULL,
  `peitem04` text NULL,
  `peitem05` text NULL,
  `peitem06` text NULL,
  `peitem07` text NULL,
  `peitem08` text NULL,
  `peitem09` text NULL,
  `peitem10` text NULL,
  `peitem11` text NULL,
  `peitem12` text NULL,
  `peitem13` text NULL,
  `peitem14` text NULL,
  `peitem15` text NULL,
  `peitem16` text NULL,
  `peitem17` text NULL,
  `peitem18` text NULL,
  `peitem19` text NULL,
  `peitem20` text NULL,
  `peitem21` text NULL,
  `peitem22` text NULL,
  `peitem23` text NULL,
  `peitem24` text NULL,
  `peitem25` text NULL,
  `peitem26` text NULL,
  `peitem27` text NULL,
  `peitem28` text NULL,
  `peitem29` text NULL,
  `peitem30` text NULL,
  `peitem31` text NULL,
  `peitem32` text NULL,
  `peitem33` text NULL,
  `peitem34` text NULL,
  `peitem35` text NULL,
  `peitem36` text NULL,
  `peitem37` text NULL,
  `peitem38` text NULL,
  `peitem39` text NULL,
  `peitem40` text NULL,
  `peitem41` text NULL,
  `peitem42` text NULL,
  `peitem43` text NULL,
  `peitem44` text NULL,
  `peitem45` text NULL,
  `peitem46` text NULL,
  `peitem47` text NULL,
  `peitem48` text NULL,
  `peitem49` text NULL,
  `peitem50` text NULL,
  `peitem51` text NULL,
  `peitem52` text NULL,
  `peitem53` text NULL,
  `peitem54` text NULL,
  `peitem55` text NULL,
  `peitem56` text NULL,
  `peitem57` text NULL,
  `peitem58` text NULL,
  `peitem59` text NULL,
  `peitem60` text NULL,
  `peitem61` text NULL,
  `peitem62` text NULL,
  `peitem63` text NULL,
  `peitem64` text NULL,
  `peitem65` text NULL,
  `peitem66` text NULL,
  `peitem67` text NULL,
  `peitem68` text NULL,
  `peitem69` text NULL,
  `peitem70` text NULL,
  `peitem71` text NULL,
  `peitem72` text NULL,
  `peitem73` text NULL,
  `peitem74` text NULL,
  `peitem75` text NULL,
  `peitem76` text NULL,
  `peitem77` text NULL,
  `peitem78` text NULL,
  `peitem79` text NULL,
  `peitem80` text NULL,
  `peitem81` text NULL,
  `peitem82` text NULL,
  `peitem83` text NULL,
  `peitem84` text NULL,
  `peitem85` text NULL,
  `peitem86` text NULL,
  `peitem87` text NULL,
  `peitem88` text NULL,
  `peitem89` text NULL,
  `peitem90` text NULL,
  `peitem91` text NULL,
  `peitem92` text NULL,
  `peitem93` text NULL,
  `peitem94` text NULL,
  `peitem95` text NULL,
  `peitem96` text NULL,
  `peitem97` text NULL,
  `peitem98` text NULL,
  `peitem99` text NULL,
  `description` text NULL,
  PRIMARY KEY (`performanceid`)
);

CREATE TABLE `t_performancedetail` (
  `performancedetailid` varchar(255) NOT NULL,
  `performancedate` varchar(255) NULL,
  `peitemid` varchar(255) NULL,
  `pesubitemid` varchar(255) NULL,
  `pelevelid` varchar(255) NULL,
  `pelevelvalue` varchar(255) NULL,
  `islinked` varchar(255) NULL,
  `description` text NULL,
  `employeeid` varchar(255) NULL,
  `status` varchar(255) NULL,
  PRIMARY KEY (`performancedetailid`)
);

CREATE TABLE `t_perule` (
  `peruleid` varchar(255) NOT NULL,
  `rulename` varchar(255) NULL,
  `rulestatus` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`peruleid`)
);

CREATE TABLE `t_perule_employee` (
  `perule_employeeid` varchar(255) NOT NULL,
  `peruleid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  PRIMARY KEY (`perule_employeeid`)
);

CREATE TABLE `t_perule_peitem` (
  `perule_peitemid` varchar(255) NOT NULL,
  `peruleid` varchar(255) NULL,
  `peitemid` varchar(255) NULL,
  PRIMARY KEY (`perule_peitemid`)
);

CREATE TABLE `t_pesubitem` (
  `pesubitemid` varchar(255) NOT NULL,
  `peitemid` varchar(255) NULL,
  `pelevelid` varchar(255) NULL,
  `pesubitemname` varchar(255) NULL,
  `weighted` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`pesubitemid`)
);

CREATE TABLE `t_piecepaycard` (
  `piecepaycardid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `piecepaycardno` varchar(255) NULL,
  `piecepaydate` varchar(255) NULL,
  `holidayrate` varchar(255) NULL,
  `piecepaytotal` varchar(255) NULL,
  PRIMARY KEY (`piecepaycardid`)
);

CREATE TABLE `t_piecepaydetail` (
  `piecepaydetailid` varchar(255) NOT NULL,
  `piecepaycardid` varchar(255) NULL,
  `piecepaydetaildate` varchar(255) NULL,
  `productprocedureid` varchar(255) NULL,
  `unitprice` decimal(18,4) NULL,
  `badprice` varchar(255) NULL,
  `quantity` decimal(18,4) NULL,
  `badquantity` varchar(255) NULL,
  `adjustcause` text NULL,
  `adjustprice` varchar(255) NULL,
  `total` decimal(18,4) NULL,
  `description` text NULL,
  PRIMARY KEY (`piecepaydetailid`)
);

CREATE TABLE `t_position_salesman` (
  `position_salesmanid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  PRIMARY KEY (`position_salesmanid`)
);

CREATE TABLE `t_positionfactorref` (
  `positionfactorrefid` varchar(255) NOT NULL,
  `factorname` varchar(255) NULL,
  `positionpay` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`positionfactorrefid`)
);

CREATE TABLE `t_positionlevel` (
  `positionlevelid` varchar(255) NOT NULL,
  `positionlevelname` varchar(255) NULL,
  `bottomsalarylevel` varchar(255) NULL,
  `topsalarylevel` varchar(255) NULL,
  `basesalary` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`positionlevelid`)
);

CREATE TABLE `t_privilege` (
  `privilegeid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `userid` varchar(255) NULL,
  PRIMARY KEY (`privilegeid`)
);

CREATE TABLE `t_product` (
  `productid` varchar(255) NOT NULL,
  `productcode` varchar(255) NULL,
  `productname` varchar(255) NULL,
  `producttype1` varchar(255) NULL,
  `producttype2` varchar(255) NULL,
  `unit1` varchar(255) NULL,
  `unit2` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`productid`)
);

CREATE TABLE `t_productprocedure` (
  `productprocedureid` varchar(255) NOT NULL,
  `productid` varchar(255) NULL,
  `procedureid` varchar(255) NULL,
  `productprocedurecode` varchar(255) NULL,
  `productprocedurename` varchar(255) NULL,
  `unitprice` decimal(18,4) NULL,
  `badprice` varchar(255) NULL,
  `description` text NULL,
  `worktime` varchar(255) NULL,
  `timeprice` varchar(255) NULL,
  `workprocedureid` varchar(255) NULL,
  `price` decimal(18,4) NULL,
  PRIMARY KEY (`productprocedureid`)
);

CREATE TABLE `t_recommend` (
  `recommendid` varchar(255) NOT NULL,
  `recommendeeid` varchar(255) NULL,
  `recommenderid` varchar(255) NULL,
  `recommendername` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `address` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`recommendid`)
);

CREATE TABLE `t_recoverapply` (
  `recoverapplyid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `recoverdate` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `employeetype` varchar(255) NULL,
  `positiontype` varchar(255) NULL,
  `employeestatus` varchar(255) NULL,
  `recovercause` text NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`recoverapplyid`)
);

CREATE TABLE `t_recruitapply` (
  `recruitapplyid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `recruitcount` varchar(255) NULL,
  `recruitreason` text NULL,
  `startdate` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `marriage` varchar(255) NULL,
  `agefrom` varchar(255) NULL,
  `ageto` varchar(255) NULL,
  `degree` varchar(255) NULL,
  `major` varchar(255) NULL,
  `language` varchar(255) NULL,
  `languagelevel` varchar(255) NULL,
  `computerlevel` varchar(255) NULL,
  `experience` text NULL,
  `relatedexperience` text NULL,
  `character` text NULL,
  `technical` text NULL,
  `others` text NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `validdate` varchar(255) NULL,
  PRIMARY KEY (`recruitapplyid`)
);

CREATE TABLE `t_recruitaudit` (
  `recruitauditid` varchar(255) NOT NULL,
  `recruitid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `interview` text NULL,
  `testing` text NULL,
  `evaluation` text NULL,
  `tryoutlength` varchar(255) NULL,
  `tryoutsalary` varchar(255) NULL,
  `salary` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `dormitory` varchar(255) NULL,
  `others` text NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `interviewman` text NULL,
  `testman` varchar(255) NULL,
  `mainman` varchar(255) NULL,
  PRIMARY KEY (`recruitauditid`)
);

CREATE TABLE `t_recruitauditdetail` (
  `recruitauditdetailid` varchar(255) NOT NULL,
  `itemname` varchar(255) NULL,
  `performance` varchar(255) NULL,
  `description` text NULL,
  `recruitauditid` varchar(255) NULL,
  PRIMARY KEY (`recruitauditdetailid`)
);

CREATE TABLE `t_recruitlist` (
  `recruitlistid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `recruitcount` varchar(255) NULL,
  `recruitreason` text NULL,
  `startdate` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `marriage` varchar(255) NULL,
  `agefrom` varchar(255) NULL,
  `ageto` varchar(255) NULL,
  `degree` varchar(255) NULL,
  `major` varchar(255) NULL,
  `language` varchar(255) NULL,
  `languagelevel` varchar(255) NULL,
  `computerlevel` varchar(255) NULL,
  `experience` text NULL,
  `relatedexperience` text NULL,
  `character` text NULL,
  `technical` text NULL,
  `others` text NULL,
  `validdate` varchar(255) NULL,
  `netjobno` varchar(255) NULL,
  PRIMARY KEY (`recruitlistid`)
);

CREATE TABLE `t_recruitplan` (
  `recruitplanid` varchar(255) NOT NULL,
  `recruityear` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `recruitdesc` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`recruitplanid`)
);

CREATE TABLE `t_recruitplandetail` (
  `recruitplandetailid` varchar(255) NOT NULL,
  `recruitplanid` varchar(255) NULL,
  `deptpositionid` varchar(255) NULL,
  `positionname` varchar(255) NULL,
  `currentcount` int NULL,
  `changecount` varchar(255) NULL,
  `savecount` varchar(255) NULL,
  PRIMARY KEY (`recruitplandetailid`)
);

CREATE TABLE `t_reminder` (
  `reminderid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `remindername` varchar(255) NULL,
  `remindertype` varchar(255) NULL,
  `reminderdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `alertdate` varchar(255) NULL,
  `repeattype` varchar(255) NULL,
  `associatedid` varchar(255) NULL,
  `isalert` varchar(255) NULL,
  `description` text NULL,
  `alerttime` varchar(255) NULL,
  `islunardate` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  PRIMARY KEY (`reminderid`)
);

CREATE TABLE `t_res` (
  `resid` varchar(255) NOT NULL,
  `resname` varchar(255) NULL,
  `restype` varchar(255) NULL,
  `resspec` varchar(255) NULL,
  `units` varchar(255) NULL,
  `price` decimal(18,4) NULL,
  `quantity` decimal(18,4) NULL,
  `isreturn` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`resid`)
);

CREATE TABLE `t_resumedetail` (
  `resumedetailid` varchar(255) NOT NULL,
  `fieldname` varchar(255) NULL,
  `websitename` varchar(255) NULL,
  `startword` varchar(255) NULL,
  `endword` varchar(255) NULL,
  PRIMARY KEY (`resumedetailid`)
);

CREATE TABLE `t_reward` (
  `rewardid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `rewardtype` varchar(255) NULL,
  `amount` decimal(18,4) NULL,
  `rewarddate` varchar(255) NULL,
  `ispayed` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`rewardid`)
);

CREATE TABLE `t_role_peitem` (
  `role_peitemid` varchar(255) NOT NULL,
  `roleid` varchar(255) NULL,
  `peitemid` varchar(255) NULL,
  PRIMARY KEY (`role_peitemid`)
);

CREATE TABLE `t_room` (
  `roomid` varchar(255) NOT NULL,
  `dormitoryid` varchar(255) NULL,
  `roomno` varchar(255) NULL,
  `status` varchar(255) NULL,
  `bednumber` varchar(255) NULL,
  `honor` varchar(255) NULL,
  `equipment` varchar(255) NULL,
  `description` text NULL,
  `deptid` varchar(255) NULL,
  PRIMARY KEY (`roomid`)
);

CREATE TABLE `t_roomfees` (
  `roomfeesid` varchar(255) NOT NULL,
  `roomfeesmonth` varchar(255) NULL,
  `roomid` varchar(255) NULL,
  `watermeterstart` varchar(255) NULL,
  `watermeterend` varchar(255) NULL,
  `waterprice` varchar(255) NULL,
  `waterfees` decimal(18,4) NULL,
  `elecmeterstart` varchar(255) NULL,
  `elecmeterend` varchar(255) NULL,
  `elecprice` varchar(255) NULL,
  `elecfees` decimal(18,4) NULL,
  `managefees` decimal(18,4) NULL,
  `iscounted` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`roomfeesid`)
);

CREATE TABLE `t_ruledocument` (
  `ruledocumentid` varchar(255) NOT NULL,
  `ruledocumenttype` varchar(255) NULL,
  `documentname` varchar(255) NULL,
  `description` text NULL,
  `updatetime` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `expiredate` varchar(255) NULL,
  `updateuser` varchar(255) NULL,
  `fileid` varchar(255) NULL,
  PRIMARY KEY (`ruledocumentid`)
);

CREATE TABLE `t_salary` (
  `salaryid` int NOT NULL,
  `employeeid` text NULL,
  `accountid` text NULL,
  `salarydate` text NULL,
  `col00` decimal(18,4) NULL,
  `col01` decimal(18,4) NULL,
  `col02` decimal(18,4) NULL,
  `col03` decimal(18,4) NULL,
  `col04` decimal(18,4) NULL,
  `col05` decimal(18,4) NULL,
  `col06` decimal(18,4) NULL,
  `col07` decimal(18,4) NULL,
  `col08` decimal(18,4) NULL,
  `col09` decimal(18,4) NULL,
  `col10` decimal(18,4) NULL,
  `col11` decimal(18,4) NULL,
  `col12` decimal(18,4) NULL,
  `col13` decimal(18,4) NULL,
  `col14` decimal(18,4) NULL,
  `col15` decimal(18,4) NULL,
  `col16` decimal(18,4) NULL,
  `col17` decimal(18,4) NULL,
  `col18` decimal(18,4) NULL,
  `col19` decimal(18,4) NULL,
  `col20` decimal(18,4) NULL,
  `col21` decimal(18,4) NULL,
  `col22` decimal(18,4) NULL,
  `col23` decimal(18,4) NULL,
  `col24` decimal(18,4) NULL,
  `col25` decimal(18,4) NULL,
  `col26` decimal(18,4) NULL,
  `col27` decimal(18,4) NULL,
  `col28` decimal(18,4) NULL,
  `col29` decimal(18,4) NULL,
  `col30` decimal(18,4) NULL,
  `col31` decimal(18,4) NULL,
  `col32` decimal(18,4) NULL,
  `col33` decimal(18,4) NULL,
  `col34` decimal(18,4) NULL,
  `col35` decimal(18,4) NULL,
  `col36` decimal(18,4) NULL,
  `col37` decimal(18,4) NULL,
  `col38` decimal(18,4) NULL,
  `col39` decimal(18,4) NULL,
  `col40` decimal(18,4) NULL,
  `col41` decimal(18,4) NULL,
  `col42` decimal(18,4) NULL,
  `col43` decimal(18,4) NULL,
  `col44` decimal(18,4) NULL,
  `col45` decimal(18,4) NULL,
  `col46` decimal(18,4) NULL,
  `col47` decimal(18,4) NULL,
  `col48` decimal(18,4) NULL,
  `col49` decimal(18,4) NULL,
  `col50` decimal(18,4) NULL,
  `col51` decimal(18,4) NULL,
  `col52` decimal(18,4) NULL,
  `col53` decimal(18,4) NULL,
  `col54` decimal(18,4) NULL,
  `col55` decimal(18,4) NULL,
  `col56` decimal(18,4) NULL,
  `col57` decimal(18,4) NULL,
  `col58` decimal(18,4) NULL,
  `col59` decimal(18,4) NULL,
  `col60` decimal(18,4) NULL,
  `col61` decimal(18,4) NULL,
  `col62` decimal(18,4) NULL,
  `col63` decimal(18,4) NULL,
  `col64` decimal(18,4) NULL,
  `col65` decimal(18,4) NULL,
  `col66` decimal(18,4) NULL,
  `col67` decimal(18,4) NULL,
  `col68` decimal(18,4) NULL,
  `col69` decimal(18,4) NULL,
  `col70` decimal(18,4) NULL,
  `col71` decimal(18,4) NULL,
  `col72` decimal(18,4) NULL,
  `col73` decimal(18,4) NULL,
  `col74` decimal(18,4) NULL,
  `col75` decimal(18,4) NULL,
  `col76` decimal(18,4) NULL,
  `col77` decimal(18,4) NULL,
  `col78` decimal(18,4) NULL,
  `col79` decimal(18,4) NULL,
  `col80` decimal(18,4) NULL,
  `col81` decimal(18,4) NULL,
  `col82` decimal(18,4) NULL,
  `col83` decimal(18,4) NULL,
  `col84` decimal(18,4) NULL,
  `col85` decimal(18,4) NULL,
  `col86` decimal(18,4) NULL,
  `col87` decimal(18,4) NULL,
  `col88` decimal(18,4) NULL,
  `col89` decimal(18,4) NULL,
  `col90` decimal(18,4) NULL,
  `col91` decimal(18,4) NULL,
  `col92` decimal(18,4) NULL,
  `col93` decimal(18,4) NULL,
  `col94` decimal(18,4) NULL,
  `col95` decimal(18,4) NULL,
  `col96` decimal(18,4) NULL,
  `col97` decimal(18,4) NULL,
  `col98` decimal(18,4) NULL,
  `col99` decimal(18,4) NULL,
  `total` decimal(18,4) NULL,
  `status` text NULL,
  `description` text NULL,
  `deptid` text NULL,
  `salarytext00` text NULL,
  `salarytext01` text NULL,
  `salarytext02` text NULL,
  `salarytext03` text NULL,
  `salarytext04` text NULL,
  `salarytext05` text NULL,
  `salarytext06` text NULL,
  `salarytext07` text NULL,
  `salarytext08` text NULL,
  `salarytext09` text NULL,
  PRIMARY KEY (`salaryid`)
);

CREATE TABLE `t_salaryitem` (
  `salaryitemid` varchar(255) NOT NULL,
  `accountid` varchar(255) NULL,
  `itemname` varchar(255) NULL,
  `itemtype` varchar(255) NULL,
  `displayformular` text NULL,
  `dbformular` text NULL,
  `description` text NULL,
  `oid` int NULL,
  PRIMARY KEY (`salaryitemid`)
);

CREATE TABLE `t_salarylevel` (
  `salarylevelid` varchar(255) NOT NULL,
  `deptpositionid` varchar(255) NULL,
  `salarylevelname` varchar(255) NULL,
  `salary` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`salarylevelid`)
);

CREATE TABLE `t_salarylevelref` (
  `salarylevelrefid` varchar(255) NOT NULL,
  `salarylevel` varchar(255) NULL,
  `salary` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`salarylevelrefid`)
);

CREATE TABLE `t_serveremployee` (
  `serveremployeeid` varchar(255) NOT NULL,
  `employeeno` varchar(255) NULL,
  PRIMARY KEY (`serveremployeeid`)
);

CREATE TABLE `t_shift` (
  `shiftid` varchar(255) NOT NULL,
  `shiftname` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `cycleunit` varchar(255) NULL,
  `cycle` varchar(255) NULL,
  `description` text NULL,
  `shifttype` varchar(255) NULL,
  PRIMARY KEY (`shiftid`)
);

CREATE TABLE `t_shiftdetail` (
  `shiftdetailid` varchar(255) NOT NULL,
  `shiftid` varchar(255) NULL,
  `startday` varchar(255) NULL,
  `endday` varchar(255) NULL,
  `attclassid` varchar(255) NULL,
  `countovertime` int NULL,
  PRIMARY KEY (`shiftdetailid`)
);

CREATE TABLE `t_smslog` (
  `smslogid` varchar(255) NOT NULL,
  `sendtime` varchar(255) NULL,
  `mobile` varchar(255) NULL,
  `receiver` varchar(255) NULL,
  `content` text NULL,
  `username` varchar(255) NULL,
  `status` varchar(255) NULL,
  PRIMARY KEY (`smslogid`)
);

CREATE TABLE `t_teacher` (
  `teacherid` varchar(255) NOT NULL,
  `teachername` varchar(255) NULL,
  `teachertype` varchar(255) NULL,
  `title` varchar(255) NULL,
  `company` varchar(255) NULL,
  `mobile` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `experience` text NULL,
  `description` text NULL,
  `documentid` varchar(255) NULL,
  PRIMARY KEY (`teacherid`)
);

CREATE TABLE `t_teacher_course` (
  `teacher_courseid` varchar(255) NOT NULL,
  `teacherid` varchar(255) NULL,
  `courseid` varchar(255) NULL,
  PRIMARY KEY (`teacher_courseid`)
);

CREATE TABLE `t_tempsalary` (
  `tempsalaryid` varchar(255) NOT NULL,
  `employeeid` text NULL,
  `accountid` text NULL,
  `salarydate` text NULL,
  `col00` decimal(18,4) NULL,
  `col01` decimal(18,4) NULL,
  `col02` decimal(18,4) NULL,
  `col03` decimal(18,4) NULL,
  `col04` decimal(18,4) NULL,
  `col05` decimal(18,4) NULL,
  `col06` decimal(18,4) NULL,
  `col07` decimal(18,4) NULL,
  `col08` decimal(18,4) NULL,
  `col09` decimal(18,4) NULL,
  `col10` decimal(18,4) NULL,
  `col11` decimal(18,4) NULL,
  `col12` decimal(18,4) NULL,
  `col13` decimal(18,4) NULL,
  `col14` decimal(18,4) NULL,
  `col15` decimal(18,4) NULL,
  `col16` decimal(18,4) NULL,
  `col17` decimal(18,4) NULL,
  `col18` decimal(18,4) NULL,
  `col19` decimal(18,4) NULL,
  `col20` decimal(18,4) NULL,
  `col21` decimal(18,4) NULL,
  `col22` decimal(18,4) NULL,
  `col23` decimal(18,4) NULL,
  `col24` decimal(18,4) NULL,
  `col25` decimal(18,4) NULL,
  `col26` decimal(18,4) NULL,
  `col27` decimal(18,4) NULL,
  `col28` decimal(18,4) NULL,
  `col29` decimal(18,4) NULL,
  `col30` decimal(18,4) NULL,
  `col31` decimal(18,4) NULL,
  `col32` decimal(18,4) NULL,
  `col33` decimal(18,4) NULL,
  `col34` decimal(18,4) NULL,
  `col35` decimal(18,4) NULL,
  `col36` decimal(18,4) NULL,
  `col37` decimal(18,4) NULL,
  `col38` decimal(18,4) NULL,
  `col39` decimal(18,4) NULL,
  `col40` decimal(18,4) NULL,
  `col41` decimal(18,4) NULL,
  `col42` decimal(18,4) NULL,
  `col43` decimal(18,4) NULL,
  `col44` decimal(18,4) NULL,
  `col45` decimal(18,4) NULL,
  `col46` decimal(18,4) NULL,
  `col47` decimal(18,4) NULL,
  `col48` decimal(18,4) NULL,
  `col49` decimal(18,4) NULL,
  `col50` decimal(18,4) NULL,
  `col51` decimal(18,4) NULL,
  `col52` decimal(18,4) NULL,
  `col53` decimal(18,4) NULL,
  `col54` decimal(18,4) NULL,
  `col55` decimal(18,4) NULL,
  `col56` decimal(18,4) NULL,
  `col57` decimal(18,4) NULL,
  `col58` decimal(18,4) NULL,
  `col59` decimal(18,4) NULL,
  `total` decimal(18,4) NULL,
  `status` text NULL,
  `description` text NULL,
  `deptid` text NULL,
  PRIMARY KEY (`tempsalaryid`)
);

CREATE TABLE `t_tempshift` (
  `tempshiftid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `attclassid` varchar(255) NULL,
  `countovertime` int NULL,
  `description` text NULL,
  PRIMARY KEY (`tempshiftid`)
);

CREATE TABLE `t_training` (
  `trainingid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `trainingplanid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `coursename` varchar(255) NULL,
  `trainingtype` varchar(255) NULL,
  `trainingmode` varchar(255) NULL,
  `trainingorg` varchar(255) NULL,
  `teacher` varchar(255) NULL,
  `trainingplace` varchar(255) NULL,
  `purpose` varchar(255) NULL,
  `description` text NULL,
  `trainingfees` decimal(18,4) NULL,
  `companypaid` decimal(18,4) NULL,
  `result` varchar(255) NULL,
  `ispassed` varchar(255) NULL,
  `comment` text NULL,
  `certification` varchar(255) NULL,
  `selfpaid` decimal(18,4) NULL,
  `isstay` varchar(255) NULL,
  `staydate` varchar(255) NULL,
  PRIMARY KEY (`trainingid`)
);

CREATE TABLE `t_trainingplan` (
  `trainingplanid` varchar(255) NOT NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `coursename` varchar(255) NULL,
  `trainingtype` varchar(255) NULL,
  `trainingmode` varchar(255) NULL,
  `trainingorg` varchar(255) NULL,
  `teacher` varchar(255) NULL,
  `trainingplace` varchar(255) NULL,
  `purpose` varchar(255) NULL,
  `traningfees` varchar(255) NULL,
  `description` text NULL,
  `planstatus` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  `auditdate` varchar(255) NULL,
  `isstay` varchar(255) NULL,
  `staydate` varchar(255) NULL,
  PRIMARY KEY (`trainingplanid`)
);

CREATE TABLE `t_trainingplan_employee` (
  `trainingplan_employeeid` varchar(255) NOT NULL,
  `trainingplanid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  PRIMARY KEY (`trainingplan_employeeid`)
);

CREATE TABLE `t_transfer` (
  `transferid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `transferdate` varchar(255) NULL,
  `olddeptid` varchar(255) NULL,
  `olddeptname` varchar(255) NULL,
  `oldposition` varchar(255) NULL,
  `newdeptid` varchar(255) NULL,
  `newdeptname` varchar(255) NULL,
  `newposition` varchar(255) NULL,
  `description` text NULL,
  `transfertype` varchar(255) NULL,
  `oldpositionpay` varchar(255) NULL,
  `newpositionpay` varchar(255) NULL,
  `oldbasesalary` varchar(255) NULL,
  `oldbasesalaryfactor` varchar(255) NULL,
  `oldpositionfactor` varchar(255) NULL,
  `newbasesalary` varchar(255) NULL,
  `newbasesalaryfactor` varchar(255) NULL,
  `newpositionfactor` varchar(255) NULL,
  `oldemployeestatus` varchar(255) NULL,
  `oldemployeetype` varchar(255) NULL,
  `oldpositiontype` varchar(255) NULL,
  `newemployeestatus` varchar(255) NULL,
  `newemployeetype` varchar(255) NULL,
  `newpositiontype` varchar(255) NULL,
  `lasttransferdate` varchar(255) NULL,
  PRIMARY KEY (`transferid`)
);

CREATE TABLE `t_transferapply` (
  `transferapplyid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `transferdate` varchar(255) NULL,
  `olddeptid` varchar(255) NULL,
  `olddeptname` varchar(255) NULL,
  `oldposition` varchar(255) NULL,
  `newdeptid` varchar(255) NULL,
  `newdeptname` varchar(255) NULL,
  `newposition` varchar(255) NULL,
  `description` text NULL,
  `transfertype` varchar(255) NULL,
  `oldpositionpay` varchar(255) NULL,
  `newpositionpay` varchar(255) NULL,
  `oldbasesalary` varchar(255) NULL,
  `oldbasesalaryfactor` varchar(255) NULL,
  `oldpositionpayfactor` varchar(255) NULL,
  `newbasesalary` varchar(255) NULL,
  `newbasesalaryfactor` varchar(255) NULL,
  `newpositionpayfactor` varchar(255) NULL,
  `oldemployeestatus` varchar(255) NULL,
  `oldemployeetype` varchar(255) NULL,
  `oldpositiontype` varchar(255) NULL,
  `newemployeestatus` varchar(255) NULL,
  `newemployeetype` varchar(255) NULL,
  `newpositiontype` varchar(255) NULL,
  `transfercause` text NULL,
  `oldpositionfactor` varchar(255) NULL,
  `newpositionfactor` varchar(255) NULL,
  `status` varchar(255) NULL,
  PRIMARY KEY (`transferapplyid`)
);

CREATE TABLE `t_transferapplydetail` (
  `transferapplydetailid` varchar(255) NOT NULL,
  `transferapplyid` varchar(255) NULL,
  `transferitem` varchar(255) NULL,
  `dbitem` varchar(255) NULL,
  `beforevalue` varchar(255) NULL,
  `aftervalue` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`transferapplydetailid`)
);

CREATE TABLE `t_transferdetail` (
  `transferdetailid` varchar(255) NOT NULL,
  `transferid` varchar(255) NULL,
  `transferitem` varchar(255) NULL,
  `dbitem` varchar(255) NULL,
  `beforevalue` varchar(255) NULL,
  `aftervalue` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`transferdetailid`)
);

CREATE TABLE `t_tryoutapply` (
  `tryoutapplyid` varchar(255) NOT NULL,
  `emprecruitid` varchar(255) NULL,
  `deptpositionid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `isneedbed` varchar(255) NULL,
  `basesalary` varchar(255) NULL,
  `basesalaryfactor` varchar(255) NULL,
  `positionpay` varchar(255) NULL,
  `positionpayfactor` varchar(255) NULL,
  PRIMARY KEY (`tryoutapplyid`)
);

CREATE TABLE `t_userinfo` (
  `userinfoid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `deptpositionid` varchar(255) NULL,
  PRIMARY KEY (`userinfoid`)
);

CREATE TABLE `t_wantprogram` (
  `deptpositionid` varchar(255) NULL,
  `inreasoncout` text NULL,
  `rcount` varchar(255) NULL,
  `degreedesire` varchar(255) NULL,
  `agedesire` varchar(255) NULL,
  `programcount` varchar(255) NULL,
  `description` text NULL
);

CREATE TABLE `t_website` (
  `websiteid` varchar(255) NOT NULL,
  `websitename` varchar(255) NULL,
  `loginpage` varchar(255) NULL,
  `resumepage` text NULL,
  `proxyname` varchar(255) NULL,
  `getuserstatuspage` varchar(255) NULL,
  `publishjobpage` varchar(255) NULL,
  `publishjobsuccesspage` varchar(255) NULL,
  `checkregisterpage` varchar(255) NULL,
  `registerpage` varchar(255) NULL,
  `getnewresumecountpage` text NULL,
  `getnewresumelistpage` text NULL,
  `getallresumelistpage` text NULL,
  `welcomeform` varchar(255) NULL,
  `intervalsecondpage` varchar(255) NULL,
  `picturefolder` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`websiteid`)
);

CREATE TABLE `t_workexperience` (
  `workexperienceid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `startdate` varchar(255) NULL,
  `enddate` varchar(255) NULL,
  `position` varchar(255) NULL,
  `company` varchar(255) NULL,
  `reason` text NULL,
  `description` text NULL,
  PRIMARY KEY (`workexperienceid`)
);

CREATE TABLE `t_worklength` (
  `worklengthid` varchar(255) NOT NULL,
  `employeeid` varchar(255) NULL,
  `worktype` varchar(255) NULL,
  `worklength` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`worklengthid`)
);

CREATE TABLE `t_workprocedure` (
  `workprocedureid` varchar(255) NOT NULL,
  `workprocedureno` varchar(255) NULL,
  `workprocedurename` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`workprocedureid`)
);

CREATE TABLE `t_workstage` (
  `workstageid` varchar(255) NOT NULL,
  `productno` varchar(255) NULL,
  `productname` varchar(255) NULL,
  `workprocedureno` varchar(255) NULL,
  `workprocedurename` varchar(255) NULL,
  `stageorder` varchar(255) NULL,
  `worktime` varchar(255) NULL,
  `price` decimal(18,4) NULL,
  `description` text NULL,
  `factor` varchar(255) NULL,
  PRIMARY KEY (`workstageid`)
);

CREATE TABLE `t_worktask` (
  `worktaskid` varchar(255) NOT NULL,
  `produceplanno` varchar(255) NULL,
  `productno` varchar(255) NULL,
  `productname` varchar(255) NULL,
  `workprocedureno` varchar(255) NULL,
  `workprocedurename` varchar(255) NULL,
  `employeeid` varchar(255) NULL,
  `preworktaskids` varchar(255) NULL,
  `quantity` decimal(18,4) NULL,
  `badquantity` varchar(255) NULL,
  `unitprice` decimal(18,4) NULL,
  `badprice` varchar(255) NULL,
  `amount` decimal(18,4) NULL,
  `starttime` varchar(255) NULL,
  `endtime` varchar(255) NULL,
  `status` varchar(255) NULL,
  `dispatcher` varchar(255) NULL,
  `auditor` varchar(255) NULL,
  `priority` varchar(255) NULL,
  PRIMARY KEY (`worktaskid`)
);

CREATE TABLE `u_activity` (
  `activityid` varchar(255) NOT NULL,
  `flowid` varchar(255) NULL,
  `activityname` varchar(255) NULL,
  `description` text NULL,
  `isaction` varchar(255) NULL,
  PRIMARY KEY (`activityid`)
);

CREATE TABLE `u_activity_status` (
  `activity_statusid` varchar(255) NOT NULL,
  `activityid` varchar(255) NULL,
  `statusid` varchar(255) NULL,
  PRIMARY KEY (`activity_statusid`)
);

CREATE TABLE `u_changeremind` (
  `changeremindid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `queryname` varchar(255) NULL,
  `periodname` varchar(255) NULL,
  `querysql` text NULL,
  `classtype` varchar(255) NULL,
  `columnname` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`changeremindid`)
);

CREATE TABLE `u_dblog` (
  `dblogid` varchar(255) NOT NULL,
  `logtime` varchar(255) NULL,
  `username` varchar(255) NULL,
  `operatetype` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  `keyvalue` varchar(255) NULL,
  PRIMARY KEY (`dblogid`)
);

CREATE TABLE `u_department` (
  `deptid` varchar(255) NOT NULL,
  `parentmanager` varchar(255) NULL,
  `deptname` varchar(255) NULL,
  `parentdeptid` varchar(255) NULL,
  `manager` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `description` text NULL,
  `status` varchar(255) NULL,
  `ordernumber` int NULL,
  PRIMARY KEY (`deptid`)
);

CREATE TABLE `u_file` (
  `fileid` varchar(255) NOT NULL,
  `filename` varchar(255) NULL,
  `filetype` varchar(255) NULL,
  `physicalname` varchar(255) NULL,
  `createdate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `iszipped` varchar(255) NULL,
  `description` text NULL,
  `sourcefile` longblob NULL,
  PRIMARY KEY (`fileid`)
);

CREATE TABLE `u_filtersolution` (
  `filtersolutionid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  `filtername` text NULL,
  `displayfilter` text NULL,
  `dbfilter` text NULL,
  `description` text NULL,
  PRIMARY KEY (`filtersolutionid`)
);

CREATE TABLE `u_flow` (
  `flowid` varchar(255) NOT NULL,
  `flowname` varchar(255) NULL,
  `description` text NULL,
  `flowtype` varchar(255) NULL,
  PRIMARY KEY (`flowid`)
);

CREATE TABLE `u_flow_file` (
  `flow_fileid` varchar(255) NOT NULL,
  `flowid` varchar(255) NULL,
  `fileid` varchar(255) NULL,
  PRIMARY KEY (`flow_fileid`)
);

CREATE TABLE `u_flowlog` (
  `flowlogid` varchar(255) NOT NULL,
  `flowid` varchar(255) NULL,
  `userid` varchar(255) NULL,
  `activityid` varchar(255) NULL,
  `statusid` varchar(255) NULL,
  `activitydate` varchar(255) NULL,
  `flowobjectid` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`flowlogid`)
);

CREATE TABLE `u_flowobject` (
  `flowobjectid` varchar(255) NOT NULL,
  `flowid` varchar(255) NULL,
  `flowobjectkey` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `attr1` varchar(255) NULL,
  `attr2` varchar(255) NULL,
  `attr3` varchar(255) NULL,
  PRIMARY KEY (`flowobjectid`)
);

CREATE TABLE `u_flowobject_file` (
  `flowobject_fileid` varchar(255) NOT NULL,
  `flowobjectid` varchar(255) NULL,
  `fileid` varchar(255) NULL,
  PRIMARY KEY (`flowobject_fileid`)
);

CREATE TABLE `u_kind` (
  `kindid` varchar(255) NOT NULL,
  `kindname` varchar(255) NULL,
  `parentkindid` varchar(255) NULL,
  `attr1` varchar(255) NULL,
  `attr2` varchar(255) NULL,
  `attr3` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`kindid`)
);

CREATE TABLE `u_logininfo` (
  `logininfoid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `username` varchar(255) NULL,
  `versionno` varchar(255) NULL,
  `logintime` varchar(255) NULL,
  `updatetime` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`logininfoid`)
);

CREATE TABLE `u_module` (
  `moduleid` varchar(255) NOT NULL,
  `parentmoduleid` varchar(255) NULL,
  `enmodulename` varchar(255) NULL,
  `modulename` varchar(255) NULL,
  `url` varchar(255) NULL,
  `ordercolumn` int NULL,
  `description` text NULL,
  PRIMARY KEY (`moduleid`)
);

CREATE TABLE `u_operate` (
  `operatetype` varchar(255) NULL,
  `roleid` varchar(255) NULL,
  `moduleid` varchar(255) NULL
);

CREATE TABLE `u_operatelog` (
  `operatelogid` varchar(255) NOT NULL,
  `modulename` varchar(255) NULL,
  `processname` varchar(255) NULL,
  `idvalue` varchar(255) NULL,
  `operatedate` varchar(255) NULL,
  `operateuser` varchar(255) NULL,
  PRIMARY KEY (`operatelogid`)
);

CREATE TABLE `u_orglevel` (
  `orglevelid` varchar(255) NOT NULL,
  `orglevelname` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`orglevelid`)
);

CREATE TABLE `u_parentdepts` (
  `deptid` varchar(255) NOT NULL,
  `parent1name` varchar(255) NULL,
  `parent2name` varchar(255) NULL,
  `parent3name` varchar(255) NULL,
  `parent4name` varchar(255) NULL,
  `parent5name` varchar(255) NULL,
  `parent6name` varchar(255) NULL,
  PRIMARY KEY (`deptid`)
);

CREATE TABLE `u_portalmember` (
  `associatedid` varchar(255) NULL
);

CREATE TABLE `u_process` (
  `processid` varchar(255) NOT NULL,
  `moduleid` varchar(255) NULL,
  `processname` varchar(255) NULL,
  `description` text NULL,
  `controltype` varchar(255) NULL,
  `roleid` varchar(255) NULL,
  PRIMARY KEY (`processid`)
);

CREATE TABLE `u_reportmodule` (
  `reportmoduleid` varchar(255) NOT NULL,
  `reportmodulename` varchar(255) NULL,
  `modulename` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`reportmoduleid`)
);

CREATE TABLE `u_reporttemplate` (
  `reporttemplateid` varchar(255) NOT NULL,
  `reportmoduleid` varchar(255) NULL,
  `reporttemplatename` varchar(255) NULL,
  `fileid` varchar(255) NULL,
  `filename` varchar(255) NULL,
  `templatetype` varchar(255) NULL,
  PRIMARY KEY (`reporttemplateid`)
);

CREATE TABLE `u_rmoduleparams` (
  `rmoduleparamsid` varchar(255) NOT NULL,
  `reportmoduleid` varchar(255) NULL,
  `paramname` varchar(255) NULL,
  `displayname` varchar(255) NULL,
  `datatype` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`rmoduleparamsid`)
);

CREATE TABLE `u_role` (
  `roleid` varchar(255) NOT NULL,
  `rolename` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`roleid`)
);

CREATE TABLE `u_role_activity` (
  `role_activityid` varchar(255) NOT NULL,
  `roleid` varchar(255) NULL,
  `activityid` varchar(255) NULL,
  PRIMARY KEY (`role_activityid`)
);

CREATE TABLE `u_rolemodule` (
  `rolemoduleid` varchar(255) NOT NULL,
  `roleid` varchar(255) NULL,
  `moduleid` varchar(255) NULL,
  PRIMARY KEY (`rolemoduleid`)
);

CREATE TABLE `u_roleprocess` (
  `roleprocessid` varchar(255) NOT NULL,
  `roleid` varchar(255) NULL,
  `processid` varchar(255) NULL,
  PRIMARY KEY (`roleprocessid`)
);

CREATE TABLE `u_rtempparams` (
  `rtempparamsid` varchar(255) NOT NULL,
  `reporttemplateid` varchar(255) NULL,
  `paramname` varchar(255) NULL,
  `displayname` varchar(255) NULL,
  `datatype` varchar(255) NULL,
  `defaultvalue` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`rtempparamsid`)
);

CREATE TABLE `u_statistics` (
  `statisticsid` varchar(255) NOT NULL,
  `statname` varchar(255) NULL,
  `queryname` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`statisticsid`)
);

CREATE TABLE `u_statitem` (
  `statitemid` varchar(255) NOT NULL,
  `statisticsid` varchar(255) NULL,
  `statitemname` varchar(255) NULL,
  `fieldname` varchar(255) NULL,
  `statsql` text NULL,
  `description` text NULL,
  `isnumber` varchar(255) NULL,
  `canselectfunction` varchar(255) NULL,
  `canselectgroup` varchar(255) NULL,
  `canselectcondition` varchar(255) NULL,
  `isgroup` varchar(255) NULL,
  `statname` varchar(255) NULL,
  `tablename` varchar(255) NULL,
  PRIMARY KEY (`statitemid`)
);

CREATE TABLE `u_status` (
  `statusid` varchar(255) NOT NULL,
  `flowid` varchar(255) NULL,
  `statusname` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`statusid`)
);

CREATE TABLE `u_status_activity` (
  `status_activityid` varchar(255) NOT NULL,
  `statusid` varchar(255) NULL,
  `activityid` varchar(255) NULL,
  PRIMARY KEY (`status_activityid`)
);

CREATE TABLE `u_systemparam` (
  `paramid` varchar(255) NOT NULL,
  `paramname` varchar(255) NULL,
  `paramvalue` text NULL,
  `description` text NULL,
  PRIMARY KEY (`paramid`)
);

CREATE TABLE `u_type` (
  `typeid` varchar(255) NOT NULL,
  `typename` varchar(255) NULL,
  `kindid` varchar(255) NULL,
  `parenttypeid` varchar(255) NULL,
  `attr1` varchar(255) NULL,
  `attr2` varchar(255) NULL,
  `attr3` varchar(255) NULL,
  `description` text NULL,
  PRIMARY KEY (`typeid`)
);

CREATE TABLE `u_user` (
  `userid` varchar(255) NOT NULL,
  `password` varchar(255) NULL,
  `workid` varchar(255) NULL,
  `deptid` varchar(255) NULL,
  `companyid` varchar(255) NULL,
  `username` varchar(255) NULL,
  `sex` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `dutyname` varchar(255) NULL,
  `dutyid` varchar(255) NULL,
  `telephone` varchar(255) NULL,
  `cellphone` varchar(255) NULL,
  `otherphone` varchar(255) NULL,
  `fax` varchar(255) NULL,
  `email` varchar(255) NULL,
  `status` varchar(255) NULL,
  `description` text NULL,
  `question` varchar(255) NULL,
  `answer` varchar(255) NULL,
  `picture` longblob NULL,
  `createdate` varchar(255) NULL,
  `changedate` varchar(255) NULL,
  `modifydate` varchar(255) NULL,
  `logincount` int NULL,
  `logintime` varchar(255) NULL,
  `logouttime` varchar(255) NULL,
  `roleid` varchar(255) NULL,
  `userstatus` varchar(255) NULL,
  `encodepwd` longblob NULL,
  PRIMARY KEY (`userid`)
);

CREATE TABLE `u_userparam` (
  `userparamid` varchar(255) NOT NULL,
  `userid` varchar(255) NULL,
  `paramname` varchar(255) NULL,
  `paramvalue` text NULL,
  `description` text NULL,
  PRIMARY KEY (`userparamid`)
);

CREATE TABLE `userinfo` (
  `badgenumber` varchar(255) NULL,
  `ssn` varchar(255) NULL,
  `name` varchar(255) NULL,
  `gender` varchar(255) NULL,
  `title` varchar(255) NULL,
  `pager` varchar(255) NULL,
  `birthday` varchar(255) NULL,
  `hiredday` varchar(255) NULL,
  `street` varchar(255) NULL,
  `city` varchar(255) NULL,
  `state` varchar(255) NULL,
  `zip` varchar(255) NULL,
  `ophone` varchar(255) NULL,
  `fphone` varchar(255) NULL,
  `defaultdeptid` varchar(255) NULL,
  `minzu` varchar(255) NULL
);

CREATE TABLE `ygxxb` (
  `id` varchar(255) NULL,
  `f_delflag` varchar(255) NULL,
  `temp1` varchar(255) NULL,
  `temp2` varchar(255) NULL,
  `temp3` varchar(255) NULL,
  `temp4` varchar(255) NULL,
  `temp5` varchar(255) NULL,
  `temp6` varchar(255) NULL,
  `temp7` varchar(255) NULL,
  `temp8` varchar(255) NULL
);

CREATE TABLE `t_salaryhistory` LIKE `t_salary`;

-- Views the code reads (v_employee, v_salary, v_tempsalary are also updated: single-table updatable).
CREATE VIEW `v_activity_status` AS SELECT b.*, j1.`activityname`, j2.`statusname` FROM `u_activity_status` b LEFT JOIN `u_activity` j1 ON j1.`activityid` = b.`activityid` LEFT JOIN `u_status` j2 ON j2.`statusid` = b.`statusid`;
CREATE VIEW `v_addcheckbill` AS SELECT b.*, j1.`employeename`, j1.`deptid`, j1.`employeeno`, j2.`deptname` FROM `t_addcheckbill` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attchangeemployee` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`status`, j1.`deptid`, j2.`deptname`, j3.`changetype`, j3.`reason`, j3.`auditor` FROM `t_attchangeemployee` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_attchangebill` j3 ON j3.`attchangebillid` = b.`attchangebillid`;
CREATE VIEW `v_attdailyreport` AS SELECT b.*, j1.`employeename`, j1.`deptid`, j1.`employeeno`, j2.`deptname` FROM `t_attdailyreport` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attendance` AS SELECT b.*, j1.`employeename`, j1.`positiontype`, j1.`status`, j1.`deptid`, j2.`deptname` FROM `t_attendance` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attfingerprint` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`status`, j1.`deptid`, j2.`deptname`, j3.`enrollno`, j3.`privilege` FROM `t_attfingerprint` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_attuserinfo` j3 ON j3.`employeeid` = b.`employeeid`;
CREATE VIEW `v_attleavebill` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname` FROM `t_attleavebill` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attmonthreport` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname` FROM `t_attmonthreport` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attovertimebill` AS SELECT b.*, j1.`employeename`, j1.`deptid`, j1.`employeeno`, j2.`deptname` FROM `t_attovertimebill` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_attrecord` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`startdate`, j1.`status`, j1.`deptid`, j2.`deptname`, j3.`machinename` FROM `t_attrecord` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_attmachine` j3 ON j3.`attmachineid` = b.`attmachineid`;
CREATE VIEW `v_attuserinfo` AS SELECT b.*, j1.`deptid`, j1.`employeeno`, j1.`employeename`, j1.`status`, j1.`startdate`, j1.`outdate`, j2.`deptname` FROM `t_attuserinfo` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_borrow` AS SELECT b.*, j1.`deptid`, (select d.deptname from t_employee e join u_department d on d.deptid=e.deptid where e.employeeid=b.employeeid) AS `deptname` FROM `t_borrow` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid`;
CREATE VIEW `v_borrowdetail` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`borrowdate`, j1.`employeeid`, j1.`status`, (select d.deptname from t_borrow w join t_employee e on e.employeeid=w.employeeid join u_department d on d.deptid=e.deptid where w.borrowid=b.borrowid) AS `deptname`, j2.`deptid` FROM `t_borrowdetail` b LEFT JOIN `t_borrow` j1 ON j1.`borrowid` = b.`borrowid` LEFT JOIN `t_employee` j2 ON j2.`employeeid` = j1.`employeeid`;
CREATE VIEW `v_changeafterdetail` AS SELECT b.*, j1.`attclassname`, j1.`checkintime`, j1.`checkouttime` FROM `t_changeafterdetail` b LEFT JOIN `t_attclass` j1 ON j1.`attclassid` = b.`attclassid`;
CREATE VIEW `v_changebeforedetail` AS SELECT b.*, j1.`attclassname`, j1.`checkintime`, j1.`checkouttime` FROM `t_changebeforedetail` b LEFT JOIN `t_attclass` j1 ON j1.`attclassid` = b.`attclassid`;
CREATE VIEW `v_chargerecord` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, j3.`machinename` FROM `t_chargerecord` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_issuemachine` j3 ON j3.`issuemachineid` = b.`machineid`;
CREATE VIEW `v_consumerecord` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, coalesce((select m.machinename from t_consumemachine m where m.consumemachineid=b.machineid),(select i.machinename from t_issuemachine i where i.issuemachineid=b.machineid)) AS `machinename` FROM `t_consumerecord` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_contract` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname` FROM `t_contract` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_deptpositemployeecount` AS SELECT b.*, (select count(*) from t_employee e where e.deptid=b.deptid and e.positionname=b.positionname and (e.status <> '离职' or e.status is null)) AS `employeecount` FROM `t_deptposition` b;
CREATE VIEW `v_dissemployee` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (year(now()) - year(nullif(b.birthday,''))) AS `年龄`, concat(floor(timestampdiff(month, nullif(b.startdate,''), now())/12), '年', mod(timestampdiff(month, nullif(b.startdate,''), now()), 12), '月') AS `详细工龄` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid` WHERE b.status = '离职';
CREATE VIEW `v_document` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_document` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_education` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_education` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_employee` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (year(now()) - year(nullif(b.birthday,''))) AS `年龄`, concat(floor(timestampdiff(month, nullif(b.startdate,''), now())/12), '年', mod(timestampdiff(month, nullif(b.startdate,''), now()), 12), '月') AS `详细工龄` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid` WHERE (b.status <> '离职' OR b.status IS NULL);
CREATE VIEW `v_employeeaccount` AS SELECT b.*, j1.`deptid`, j1.`employeeno`, j1.`employeename`, j1.`employeetype`, j1.`positiontype`, j1.`startdate`, j1.`status`, j2.`deptname`, j3.`accountname` FROM `t_employeeaccount` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_account` j3 ON j3.`accountid` = b.`accountid`;
CREATE VIEW `v_employeeall` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (year(now()) - year(nullif(b.birthday,''))) AS `年龄`, concat(floor(timestampdiff(month, nullif(b.startdate,''), now())/12), '年', mod(timestampdiff(month, nullif(b.startdate,''), now()), 12), '月') AS `详细工龄` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid`;
CREATE VIEW `v_employeefees` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, (select d.dormitoryname from t_bed x join t_room r on r.roomid=x.roomid join t_dormitory d on d.dormitoryid=r.dormitoryid where x.employeeid=b.employeeid limit 1) AS `dormitoryname`, (select r.roomno from t_bed x join t_room r on r.roomid=x.roomid where x.employeeid=b.employeeid limit 1) AS `roomno`, (select x.bedno from t_bed x where x.employeeid=b.employeeid limit 1) AS `bedno` FROM `t_employeefees` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_employeeposition` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (select l.positionlevelname from t_positionlevel l where l.basesalary=b.basesalary limit 1) AS `岗级`, (select s.salarylevel from t_salarylevelref s where s.salary=b.positionpay limit 1) AS `薪级`, (select dp.deptpositionid from t_deptposition dp where dp.deptid=b.deptid and dp.positionname=b.positionname limit 1) AS `deptpositionid` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid` WHERE (b.status <> '离职' OR b.status IS NULL);
CREATE VIEW `v_employeerpt` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (year(now()) - year(nullif(b.birthday,''))) AS `年龄`, concat(floor(timestampdiff(month, nullif(b.startdate,''), now())/12), '年', mod(timestampdiff(month, nullif(b.startdate,''), now()), 12), '月') AS `详细工龄` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid`;
CREATE VIEW `v_employeeshift` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, j3.`shiftname`, j3.`cycle`, j3.`cycleunit`, NULL AS `attclassid`, NULL AS `attclassname` FROM `t_employeeshift` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_shift` j3 ON j3.`shiftid` = b.`shiftid`;
CREATE VIEW `v_employeex` AS SELECT b.*, j1.`deptname`, j1.`ordernumber`, j2.`parent1name`, j2.`parent2name`, j2.`parent3name`, j2.`parent4name`, j2.`parent5name`, j2.`parent6name`, j3.`accountno`, (year(now()) - year(nullif(b.birthday,''))) AS `年龄`, concat(floor(timestampdiff(month, nullif(b.startdate,''), now())/12), '年', mod(timestampdiff(month, nullif(b.startdate,''), now()), 12), '月') AS `详细工龄` FROM `t_employee` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `u_parentdepts` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid` WHERE (b.status <> '离职' OR b.status IS NULL);
CREATE VIEW `v_endtryoutapply` AS SELECT b.*, j1.`deptid`, j1.`positionname`, j1.`employeeno`, j1.`employeename`, j2.`deptname` FROM `t_endtryoutapply` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_evaluationdetail` AS SELECT b.* FROM `t_evaluationdetail` b;
CREATE VIEW `v_flowlog` AS SELECT b.*, j1.`username`, j2.`activityname`, j3.`statusname`, b.description AS `decription` FROM `u_flowlog` b LEFT JOIN `u_user` j1 ON j1.`userid` = b.`userid` LEFT JOIN `u_activity` j2 ON j2.`activityid` = b.`activityid` LEFT JOIN `u_status` j3 ON j3.`statusid` = b.`statusid`;
CREATE VIEW `v_flowlog_employee` AS SELECT b.*, (select min(u.username) from t_userinfo i join u_user u on u.userid=i.userid where i.employeeid=b.userid) AS `username`, j2.`activityname`, j3.`statusname`, j1.`employeename` FROM `u_flowlog` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`userid` LEFT JOIN `u_activity` j2 ON j2.`activityid` = b.`activityid` LEFT JOIN `u_status` j3 ON j3.`statusid` = b.`statusid`;
CREATE VIEW `v_flowobject` AS SELECT b.*, j1.`flowname` FROM `u_flowobject` b LEFT JOIN `u_flow` j1 ON j1.`flowid` = b.`flowid`;
CREATE VIEW `v_insuranceeffect` AS SELECT b.*, j1.`insurancename`, j1.`insuranceno`, j1.`registerdate`, j1.`periods`, j2.`employeename`, j2.`employeeno` FROM `t_insuranceeffect` b LEFT JOIN `t_insuranceregister` j1 ON j1.`insuranceregisterid` = b.`insuranceregisterid` LEFT JOIN `t_employee` j2 ON j2.`employeeid` = j1.`employeeid`;
CREATE VIEW `v_insuranceregister` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`idcardno`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_insuranceregister` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_leaveapply` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`positionname`, j2.`deptname` FROM `t_leaveapply` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_lodging` AS SELECT b.*, j1.`deptid`, j1.`employeeno`, j1.`employeename`, j1.`status`, j2.`deptname`, j3.`roomno`, j4.`dormitoryname`, j4.`dormitoryaddress`, (select d.telephone from t_room r join t_dormitory d on d.dormitoryid=r.dormitoryid where r.roomid=b.roomid) AS `telephone` FROM `t_bed` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_room` j3 ON j3.`roomid` = b.`roomid` LEFT JOIN `t_dormitory` j4 ON j4.`dormitoryid` = j3.`dormitoryid`;
CREATE VIEW `v_lostcard` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_lostcard` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_parttimejob` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`status`, j2.`deptname`, j3.`accountname`, (select e.deptid from t_employee e where e.employeeid=b.employeeid) AS `fromdeptid` FROM `t_parttimejob` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_account` j3 ON j3.`accountid` = b.`accountid`;
CREATE VIEW `v_performance` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_performance` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_performancedetail` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname`, j3.`itemname`, j4.`pelevelname`, j5.`weighted`, j5.`pesubitemname` FROM `t_performancedetail` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_peitem` j3 ON j3.`peitemid` = b.`peitemid` LEFT JOIN `t_pelevel` j4 ON j4.`pelevelid` = b.`pelevelid` LEFT JOIN `t_pesubitem` j5 ON j5.`pesubitemid` = b.`pesubitemid`;
CREATE VIEW `v_perule_employee` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, j3.`rulename` FROM `t_perule_employee` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_perule` j3 ON j3.`peruleid` = b.`peruleid`;
CREATE VIEW `v_perule_peitem` AS SELECT b.*, j1.`itemcode`, j1.`itemname`, j1.`itemclass`, j1.`displayformular`, j1.`dbformular`, j1.`description` FROM `t_perule_peitem` b LEFT JOIN `t_peitem` j1 ON j1.`peitemid` = b.`peitemid`;
CREATE VIEW `v_pesubitem` AS SELECT b.*, j1.`pelevelname`, j1.`pelevelvalue` FROM `t_pesubitem` b LEFT JOIN `t_pelevel` j1 ON j1.`pelevelid` = b.`pelevelid`;
CREATE VIEW `v_piecepaycard` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_piecepaycard` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_piecepaydetail` AS SELECT b.*, j1.`employeeid`, j2.`employeeno`, j2.`employeename`, j3.`productprocedurecode`, j3.`productprocedurename` FROM `t_piecepaydetail` b LEFT JOIN `t_piecepaycard` j1 ON j1.`piecepaycardid` = b.`piecepaycardid` LEFT JOIN `t_employee` j2 ON j2.`employeeid` = j1.`employeeid` LEFT JOIN `t_productprocedure` j3 ON j3.`productprocedureid` = b.`productprocedureid`;
CREATE VIEW `v_recoverapply` AS SELECT b.*, j1.`employeeno`, j1.`employeename` FROM `t_recoverapply` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid`;
CREATE VIEW `v_recruitapply` AS SELECT b.*, j1.`deptid`, j1.`positionname`, j2.`deptname` FROM `t_recruitapply` b LEFT JOIN `t_deptposition` j1 ON j1.`deptpositionid` = b.`deptpositionid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_recruitaudit` AS SELECT b.*, j1.`deptname`, j2.`employeename`, j2.`sex` FROM `t_recruitaudit` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid` LEFT JOIN `t_emprecruit` j2 ON j2.`recruitid` = b.`recruitid`;
CREATE VIEW `v_recruitlist` AS SELECT b.*, j1.`deptid`, j1.`positionname`, j2.`deptname` FROM `t_recruitlist` b LEFT JOIN `t_deptposition` j1 ON j1.`deptpositionid` = b.`deptpositionid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_recruitplan` AS SELECT b.*, j1.`deptname` FROM `t_recruitplan` b LEFT JOIN `u_department` j1 ON j1.`deptid` = b.`deptid`;
CREATE VIEW `v_reward` AS SELECT b.*, j1.`deptid`, j1.`employeeno`, j1.`employeename`, j1.`status`, j2.`deptname`, j3.`parent1name`, j3.`parent2name`, j3.`parent3name`, j3.`parent4name`, j3.`parent5name`, j3.`parent6name` FROM `t_reward` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `u_parentdepts` j3 ON j3.`deptid` = j1.`deptid`;
CREATE VIEW `v_rolemodule` AS SELECT b.*, j1.`modulename`, j1.`parentmoduleid`, j1.`enmodulename`, j1.`url`, j1.`ordercolumn`, j2.`rolename` FROM `u_rolemodule` b LEFT JOIN `u_module` j1 ON j1.`moduleid` = b.`moduleid` LEFT JOIN `u_role` j2 ON j2.`roleid` = b.`roleid`;
CREATE VIEW `v_salary` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`sex`, j1.`idcardno`, j1.`degree`, j1.`positionname`, j1.`title`, j1.`positiontype`, j1.`employeetype`, j1.`startdate`, j1.`templength`, j2.`deptname`, j3.`accountno`, (select e.status from t_employee e where e.employeeid=b.employeeid) AS `employeestatus` FROM `t_salary` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid`;
CREATE VIEW `v_salaryhistory` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`sex`, j1.`idcardno`, j1.`degree`, j1.`positionname`, j1.`title`, j1.`positiontype`, j1.`employeetype`, j1.`startdate`, j1.`templength`, j2.`deptname`, j3.`accountno`, (select e.status from t_employee e where e.employeeid=b.employeeid) AS `employeestatus` FROM `t_salaryhistory` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_bankaccount` j3 ON j3.`employeeid` = b.`employeeid`;
CREATE VIEW `v_shiftdetail` AS SELECT b.*, j1.`attclassname`, j1.`checkintime`, j1.`checkouttime` FROM `t_shiftdetail` b LEFT JOIN `t_attclass` j1 ON j1.`attclassid` = b.`attclassid`;
CREATE VIEW `v_status_activity` AS SELECT b.*, j1.`activityname`, j2.`statusname` FROM `u_status_activity` b LEFT JOIN `u_activity` j1 ON j1.`activityid` = b.`activityid` LEFT JOIN `u_status` j2 ON j2.`statusid` = b.`statusid`;
CREATE VIEW `v_tempsalary` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j2.`deptname`, j3.`accountname` FROM `t_tempsalary` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = b.`deptid` LEFT JOIN `t_account` j3 ON j3.`accountid` = b.`accountid`;
CREATE VIEW `v_tempshift` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, j3.`attclassname`, j3.`checkintime`, j3.`checkouttime` FROM `t_tempshift` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `t_attclass` j3 ON j3.`attclassid` = b.`attclassid`;
CREATE VIEW `v_training` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname`, j3.`parent1name`, j3.`parent2name`, j3.`parent3name`, j3.`parent4name`, j3.`parent5name`, j3.`parent6name` FROM `t_training` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid` LEFT JOIN `u_parentdepts` j3 ON j3.`deptid` = j1.`deptid`;
CREATE VIEW `v_transfer` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`status`, j1.`deptid`, j2.`deptname`, NULL AS `transferapplyid` FROM `t_transfer` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_transferapply` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname` FROM `t_transferapply` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_tryoutapply` AS SELECT b.*, j1.`deptid`, j1.`positionname`, j2.`deptname`, (select r.employeename from t_emprecruit r where r.recruitid=b.emprecruitid) AS `employeename` FROM `t_tryoutapply` b LEFT JOIN `t_deptposition` j1 ON j1.`deptpositionid` = b.`deptpositionid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_wantprogram` AS SELECT b.*, j1.`positionname`, j1.`deptid`, j2.`deptname`, j2.`manager` FROM `t_wantprogram` b LEFT JOIN `t_deptposition` j1 ON j1.`deptpositionid` = b.`deptpositionid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_workexperience` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j1.`status`, j2.`deptname` FROM `t_workexperience` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_worktask` AS SELECT b.*, j1.`employeeno`, j1.`employeename`, j1.`deptid`, j2.`deptname` FROM `t_worktask` b LEFT JOIN `t_employee` j1 ON j1.`employeeid` = b.`employeeid` LEFT JOIN `u_department` j2 ON j2.`deptid` = j1.`deptid`;
CREATE VIEW `v_lodgingstastics` AS SELECT d.dormitoryname AS `宿舍名称`, (SELECT count(*) FROM t_bed x JOIN t_room r ON r.roomid=x.roomid WHERE r.dormitoryid=d.dormitoryid) AS `床位数`,
 (SELECT count(*) FROM t_bed x JOIN t_room r ON r.roomid=x.roomid WHERE r.dormitoryid=d.dormitoryid AND x.employeeid IS NOT NULL AND x.employeeid<>'') AS `住宿人数`,
 (SELECT count(*) FROM t_bed x JOIN t_room r ON r.roomid=x.roomid JOIN t_employee e ON e.employeeid=x.employeeid WHERE r.dormitoryid=d.dormitoryid AND e.sex='男') AS `男`,
 (SELECT count(*) FROM t_bed x JOIN t_room r ON r.roomid=x.roomid JOIN t_employee e ON e.employeeid=x.employeeid WHERE r.dormitoryid=d.dormitoryid AND e.sex='女') AS `女`
 FROM t_dormitory d;
CREATE VIEW `v_salaryitemcount` AS SELECT count(*) AS `itemcount` FROM t_salaryitem;


-- Attendance views as ATT wrote and checked them (coord/ATT-views.sql); they replace the generic ones above.
-- Views read by 001_attbusiness / 002_attcommbi (ATT): each t_ table with the employee's columns (and the names it shows).
CREATE OR REPLACE VIEW v_attuserinfo AS
  SELECT a.*, e.employeeno, e.employeename, e.deptid, d.deptname, e.status, e.startdate, e.outdate
  FROM t_attuserinfo a LEFT JOIN t_employee e ON a.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_attrecord AS
  SELECT r.*, e.employeeno, e.employeename, e.deptid, d.deptname, e.status, e.startdate, m.machinename
  FROM t_attrecord r LEFT JOIN t_employee e ON r.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid
  LEFT JOIN t_attmachine m ON r.attmachineid = m.attmachineid;
CREATE OR REPLACE VIEW v_attfingerprint AS
  SELECT f.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attfingerprint f LEFT JOIN t_employee e ON f.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_attleavebill AS
  SELECT b.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attleavebill b LEFT JOIN t_employee e ON b.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_attovertimebill AS
  SELECT b.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attovertimebill b LEFT JOIN t_employee e ON b.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_addcheckbill AS
  SELECT b.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_addcheckbill b LEFT JOIN t_employee e ON b.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_attchangeemployee AS
  SELECT c.*, b.changebillno, b.changetype, b.reason, b.status, b.auditor, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attchangeemployee c LEFT JOIN t_attchangebill b ON c.attchangebillid = b.attchangebillid
  LEFT JOIN t_employee e ON c.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_lostcard AS
  SELECT l.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_lostcard l LEFT JOIN t_employee e ON l.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_consumerecord AS
  SELECT c.*, e.employeeno, e.employeename, e.deptid, d.deptname, m.machinename
  FROM t_consumerecord c LEFT JOIN t_employee e ON c.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid
  LEFT JOIN t_consumemachine m ON c.machineid = m.consumemachineid;
CREATE OR REPLACE VIEW v_employeeshift AS
  SELECT es.*, s.shiftname, s.cycle, s.cycleunit, e.employeeno, e.employeename, e.deptid
  FROM t_employeeshift es LEFT JOIN t_shift s ON es.shiftid = s.shiftid LEFT JOIN t_employee e ON es.employeeid = e.employeeid;
CREATE OR REPLACE VIEW v_shiftdetail AS
  SELECT sd.*, c.attclassname, c.checkintime, c.checkouttime
  FROM t_shiftdetail sd LEFT JOIN t_attclass c ON sd.attclassid = c.attclassid;
CREATE OR REPLACE VIEW v_tempshift AS
  SELECT ts.*, c.attclassname, c.checkintime, c.checkouttime
  FROM t_tempshift ts LEFT JOIN t_attclass c ON ts.attclassid = c.attclassid;
CREATE OR REPLACE VIEW v_changeafterdetail AS
  SELECT ca.*, c.attclassname, c.checkintime, c.checkouttime
  FROM t_changeafterdetail ca LEFT JOIN t_attclass c ON ca.attclassid = c.attclassid;
CREATE OR REPLACE VIEW v_changebeforedetail AS
  SELECT cb.*, c.attclassname, c.checkintime, c.checkouttime
  FROM t_changebeforedetail cb LEFT JOIN t_attclass c ON cb.attclassid = c.attclassid;
-- The report views are UPDATEd by the item formulas (update v_attdailyreport set att00=(...) where ...): inner joins keep them updatable.
CREATE OR REPLACE VIEW v_attdailyreport AS
  SELECT r.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attdailyreport r INNER JOIN t_employee e ON r.employeeid = e.employeeid INNER JOIN u_department d ON e.deptid = d.deptid;
CREATE OR REPLACE VIEW v_attmonthreport AS
  SELECT r.*, e.employeeno, e.employeename, e.deptid, d.deptname
  FROM t_attmonthreport r INNER JOIN t_employee e ON r.employeeid = e.employeeid INNER JOIN u_department d ON e.deptid = d.deptid;

-- Columns that AttFingerPrintBO reads from v_attfingerprint besides those of ATT's view (enrollno, privilege of t_attuserinfo; the employee's status).
CREATE OR REPLACE VIEW v_attfingerprint AS
  SELECT f.*, e.employeeno, e.employeename, e.deptid, d.deptname, e.status, u.enrollno, u.privilege
  FROM t_attfingerprint f LEFT JOIN t_employee e ON f.employeeid = e.employeeid LEFT JOIN u_department d ON e.deptid = d.deptid
  LEFT JOIN t_attuserinfo u ON u.employeeid = f.employeeid;

-- Salary views as SALARY asked (DB-requests.md): updatable joins with the employee, the department, the bank account and the custom columns
-- (SalaryBO/TempSalaryBO compute items with `update v_salary set colNN=ifnull((formula),0) where ...`).
CREATE OR REPLACE VIEW v_salary AS SELECT b.*, j1.employeeno, j1.employeename, j1.sex, j1.idcardno, j1.degree, j1.positionname, j1.title, j1.positiontype, j1.employeetype, j1.startdate, j1.templength, j1.status AS employeestatus, j1.oid, j2.deptname, j2.ordernumber, j3.accountno, c.* FROM t_salary b LEFT JOIN t_employee j1 ON j1.employeeid = b.employeeid LEFT JOIN u_department j2 ON j2.deptid = b.deptid LEFT JOIN t_bankaccount j3 ON j3.employeeid = b.employeeid LEFT JOIN t_customercolumn c ON c.empid = b.employeeid;
CREATE OR REPLACE VIEW v_salaryhistory AS SELECT b.*, j1.employeeno, j1.employeename, j1.sex, j1.idcardno, j1.degree, j1.positionname, j1.title, j1.positiontype, j1.employeetype, j1.startdate, j1.templength, j1.status AS employeestatus, j1.oid, j2.deptname, j2.ordernumber, j3.accountno, c.* FROM t_salaryhistory b LEFT JOIN t_employee j1 ON j1.employeeid = b.employeeid LEFT JOIN u_department j2 ON j2.deptid = b.deptid LEFT JOIN t_bankaccount j3 ON j3.employeeid = b.employeeid LEFT JOIN t_customercolumn c ON c.empid = b.employeeid;
CREATE OR REPLACE VIEW v_tempsalary AS SELECT b.*, j1.employeeno, j1.employeename, j2.deptname, j3.accountname, c.* FROM t_tempsalary b LEFT JOIN t_employee j1 ON j1.employeeid = b.employeeid LEFT JOIN u_department j2 ON j2.deptid = b.deptid LEFT JOIN t_account j3 ON j3.accountid = b.accountid LEFT JOIN t_customercolumn c ON c.empid = b.employeeid;

-- SQL Server's sp_refreshview / sp_recompile under those names, for `CALL sp_refreshview('v_salary')` where the code runs
-- `EXEC sp_refreshview 'v_salary'` after adding a custom column: a MariaDB view keeps the column list of its creation, so the
-- three views that take t_customercolumn's columns (c.*) are created again; other names and sp_recompile have nothing to do.
DELIMITER //
CREATE PROCEDURE sp_refreshview(IN viewname VARCHAR(64))
BEGIN
  DECLARE base VARCHAR(64) DEFAULT NULL;
  IF viewname = 'v_salary' THEN SET base = 't_salary'; ELSEIF viewname = 'v_salaryhistory' THEN SET base = 't_salaryhistory'; END IF;
  IF base IS NOT NULL THEN
    SET @s = CONCAT('CREATE OR REPLACE VIEW ', viewname, ' AS SELECT b.*, j1.employeeno, j1.employeename, j1.sex, j1.idcardno, j1.degree, j1.positionname, j1.title, j1.positiontype, j1.employeetype, j1.startdate, j1.templength, j1.status AS employeestatus, j1.oid, j2.deptname, j2.ordernumber, j3.accountno, c.* FROM ', base, ' b LEFT JOIN t_employee j1 ON j1.employeeid = b.employeeid LEFT JOIN u_department j2 ON j2.deptid = b.deptid LEFT JOIN t_bankaccount j3 ON j3.employeeid = b.employeeid LEFT JOIN t_customercolumn c ON c.empid = b.employeeid');
    PREPARE st FROM @s; EXECUTE st; DEALLOCATE PREPARE st;
  ELSEIF viewname = 'v_tempsalary' THEN
    SET @s = 'CREATE OR REPLACE VIEW v_tempsalary AS SELECT b.*, j1.employeeno, j1.employeename, j2.deptname, j3.accountname, c.* FROM t_tempsalary b LEFT JOIN t_employee j1 ON j1.employeeid = b.employeeid LEFT JOIN u_department j2 ON j2.deptid = b.deptid LEFT JOIN t_account j3 ON j3.accountid = b.accountid LEFT JOIN t_customercolumn c ON c.empid = b.employeeid';
    PREPARE st FROM @s; EXECUTE st; DEALLOCATE PREPARE st;
  END IF;
END //
CREATE PROCEDURE sp_recompile(IN objname VARCHAR(64))
BEGIN
END //
DELIMITER ;

-- SQL Server's sp_rename for a column ('table.column', 'newname', 'COLUMN'), as SqlServerAccess.RenameColumn calls it:
-- on MariaDB `CALL sp_rename('t_customercolumn.old', 'new', 'COLUMN')` renames the column (and the views over t_customercolumn follow).
DELIMITER //
CREATE PROCEDURE sp_rename(IN objname VARCHAR(255), IN newname VARCHAR(255), IN objtype VARCHAR(20))
BEGIN
  DECLARE t VARCHAR(255);
  DECLARE c VARCHAR(255);
  IF upper(ifnull(objtype, '')) = 'COLUMN' AND locate('.', objname) > 0 THEN
    SET t = substring_index(objname, '.', 1);
    SET c = substring(objname, locate('.', objname) + 1);
    SET @s = CONCAT('ALTER TABLE `', replace(t, '`', '``'), '` RENAME COLUMN `', replace(c, '`', '``'), '` TO `', replace(newname, '`', '``'), '`');
  ELSE
    SET @s = CONCAT('RENAME TABLE `', replace(objname, '`', '``'), '` TO `', replace(newname, '`', '``'), '`');
  END IF;
  PREPARE st FROM @s; EXECUTE st; DEALLOCATE PREPARE st;
  IF t = 't_customercolumn' THEN
    CALL sp_refreshview('v_salary'); CALL sp_refreshview('v_salaryhistory'); CALL sp_refreshview('v_tempsalary');
  END IF;
END //
DELIMITER ;

-- Attendance rules the seeded report items call (ATTJOBS, coord/ATTJOBS-schema.sql, as written).
-- Attendance rules used by the seeded daily report items (t_dailyreportitem.dbformular, see ATTJOBS-seed.sql).
-- The daily report (AttDailyReportBO.GenerateDailyReportRecord) stores per day up to five periods: attclassN (t_attclass id),
-- inN / outN (punch times 'HH:mm'), countovertimeN ('1' = the period counts as overtime). RecalculateItem runs each item's
-- formula as `update v_attdailyreport set attNN=(<formula>) where ...`; the formulas call these functions once per period.
-- att_period(item, employeeid, reportdate, attclass, in, out, countovertime), item one of:
--   出勤 (t_attclass.countday when the period is worked), 迟到 / 迟到分钟 (in later than checkin + lateignore, up to 迟到多少分钟算旷工),
--   早退 / 早退分钟 (out earlier than checkout - leaveignore, up to 早退多少分钟算旷工), 旷工 / 旷工分钟 (no punch, or later / earlier than
--   those limits; minutes = period minus leave), 漏卡 (one of in / out missing), 请假分钟 (audited leave bills overlapping the period),
--   加班分钟 (whole period when countovertime = 1, plus in earlier than 上班提前多少分钟计加班 and out later than 下班延后多少分钟计加班).
-- A period wholly covered by audited leave counts only as leave; leave at its start / end moves the time due in / out.
-- att_overtimebill(employeeid, reportdate): minutes of audited overtime bills falling on that day.
DELIMITER //
CREATE FUNCTION att_param(pname VARCHAR(255)) RETURNS INT READS SQL DATA
BEGIN
  DECLARE v VARCHAR(255);
  SELECT paramvalue INTO v FROM t_attparam WHERE paramname = pname LIMIT 1;
  RETURN CASE WHEN v IS NULL OR TRIM(v) = '' THEN NULL ELSE CAST(v AS SIGNED) END;
END //
CREATE FUNCTION att_period(item VARCHAR(20), emp VARCHAR(255), rdate VARCHAR(255), cls VARCHAR(255), tin VARCHAR(255), tout VARCHAR(255), ot VARCHAR(255))
RETURNS DECIMAL(18,4) READS SQL DATA
BEGIN
  DECLARE ci, co VARCHAR(255);
  DECLARE lateig, leaveig, plen, leavemin, late, early, lim, ovt INT DEFAULT 0;
  DECLARE cday DECIMAL(18,4) DEFAULT 1;
  DECLARE ps, pe, ain, aout, eps, epe DATETIME;
  DECLARE absent INT DEFAULT 0;
  IF cls IS NULL OR cls = '' OR rdate IS NULL OR rdate = '' THEN RETURN 0; END IF;
  SELECT checkintime, checkouttime, COALESCE(NULLIF(lateignore, ''), 0), COALESCE(NULLIF(leaveignore, ''), 0), COALESCE(NULLIF(countday, ''), 1)
    INTO ci, co, lateig, leaveig, cday FROM t_attclass WHERE attclassid = cls;
  IF ci IS NULL OR ci = '' OR co IS NULL OR co = '' THEN RETURN 0; END IF;
  SET ps = CAST(CONCAT(LEFT(rdate, 10), ' ', ci) AS DATETIME);
  SET pe = CAST(CONCAT(LEFT(rdate, 10), ' ', co) AS DATETIME);
  IF pe <= ps THEN SET pe = pe + INTERVAL 1 DAY; END IF;
  SET plen = TIMESTAMPDIFF(MINUTE, ps, pe);
  IF tin IS NOT NULL AND tin <> '' THEN SET ain = CAST(CONCAT(LEFT(rdate, 10), ' ', tin) AS DATETIME); END IF;
  IF tout IS NOT NULL AND tout <> '' THEN
    SET aout = CAST(CONCAT(LEFT(rdate, 10), ' ', tout) AS DATETIME);
    IF aout < ps THEN SET aout = aout + INTERVAL 1 DAY; END IF;
  END IF;
  SELECT COALESCE(SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, GREATEST(CAST(starttime AS DATETIME), ps), LEAST(CAST(endtime AS DATETIME), pe)))), 0)
    INTO leavemin FROM t_attleavebill
    WHERE employeeid = emp AND status = '已审核' AND CAST(starttime AS DATETIME) < pe AND CAST(endtime AS DATETIME) > ps;
  IF leavemin > plen THEN SET leavemin = plen; END IF;
  IF item = '请假分钟' THEN RETURN leavemin; END IF;
  IF leavemin >= plen THEN RETURN 0; END IF;
  -- leave at the start (end) of the period moves the time due in (out) to the leave's end (start)
  SELECT COALESCE(MAX(CAST(endtime AS DATETIME)), ps) INTO eps FROM t_attleavebill
    WHERE employeeid = emp AND status = '已审核' AND CAST(starttime AS DATETIME) <= ps AND CAST(endtime AS DATETIME) > ps;
  SELECT COALESCE(MIN(CAST(starttime AS DATETIME)), pe) INTO epe FROM t_attleavebill
    WHERE employeeid = emp AND status = '已审核' AND CAST(starttime AS DATETIME) < pe AND CAST(endtime AS DATETIME) >= pe;
  IF ain IS NOT NULL AND ain > eps + INTERVAL lateig MINUTE THEN SET late = TIMESTAMPDIFF(MINUTE, eps, ain); END IF;
  IF aout IS NOT NULL AND aout < epe - INTERVAL leaveig MINUTE THEN SET early = TIMESTAMPDIFF(MINUTE, aout, epe); END IF;
  IF ain IS NULL AND aout IS NULL THEN SET absent = 1; END IF;
  SET lim = att_param('迟到多少分钟算旷工');
  IF lim IS NOT NULL AND late > lim THEN SET absent = 1; END IF;
  SET lim = att_param('早退多少分钟算旷工');
  IF lim IS NOT NULL AND early > lim THEN SET absent = 1; END IF;
  IF item = '旷工' THEN RETURN absent; END IF;
  IF item = '旷工分钟' THEN RETURN CASE WHEN absent = 1 THEN plen - leavemin ELSE 0 END; END IF;
  IF item = '出勤' THEN RETURN CASE WHEN absent = 1 THEN 0 ELSE cday END; END IF;
  IF item = '漏卡' THEN RETURN CASE WHEN absent = 0 AND (ain IS NULL OR aout IS NULL) THEN 1 ELSE 0 END; END IF;
  IF absent = 1 THEN RETURN 0; END IF;
  IF item = '迟到' THEN RETURN CASE WHEN late > 0 THEN 1 ELSE 0 END; END IF;
  IF item = '迟到分钟' THEN RETURN late; END IF;
  IF item = '早退' THEN RETURN CASE WHEN early > 0 THEN 1 ELSE 0 END; END IF;
  IF item = '早退分钟' THEN RETURN early; END IF;
  IF item = '加班分钟' THEN
    IF ain IS NULL OR aout IS NULL THEN RETURN 0; END IF;
    IF ot = '1' THEN RETURN GREATEST(0, TIMESTAMPDIFF(MINUTE, GREATEST(ain, ps), LEAST(aout, pe))); END IF;
    SET lim = att_param('上班提前多少分钟计加班');
    IF lim IS NOT NULL AND ain <= ps - INTERVAL lim MINUTE THEN SET ovt = ovt + TIMESTAMPDIFF(MINUTE, ain, ps); END IF;
    SET lim = att_param('下班延后多少分钟计加班');
    IF lim IS NOT NULL AND aout >= pe + INTERVAL lim MINUTE THEN SET ovt = ovt + TIMESTAMPDIFF(MINUTE, pe, aout); END IF;
    RETURN ovt;
  END IF;
  RETURN 0;
END //
CREATE FUNCTION att_overtimebill(emp VARCHAR(255), rdate VARCHAR(255)) RETURNS DECIMAL(18,4) READS SQL DATA
BEGIN
  DECLARE ds, de DATETIME;
  DECLARE m INT;
  SET ds = CAST(LEFT(rdate, 10) AS DATETIME);
  SET de = ds + INTERVAL 1 DAY;
  SELECT COALESCE(SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, GREATEST(CAST(starttime AS DATETIME), ds), LEAST(CAST(endtime AS DATETIME), de)))), 0)
    INTO m FROM t_attovertimebill
    WHERE employeeid = emp AND status = '已审核' AND CAST(starttime AS DATETIME) < de AND CAST(endtime AS DATETIME) > ds;
  RETURN m;
END //
DELIMITER ;

-- SQL Server's owner prefix: the code names some fixed tables as dbo.<table> (in MariaDB: database dbo).
-- Database dbo holds a view of that name over the table here, so those statements run as written.
-- (t_customercolumn* are not here: their columns are added at run time and a view freezes its columns.)
DROP DATABASE IF EXISTS dbo;
CREATE DATABASE dbo CHARACTER SET utf8mb4;
SET @hrdb = DATABASE();
DELIMITER //
CREATE PROCEDURE make_dbo_views()
BEGIN
  DECLARE done INT DEFAULT 0;
  DECLARE t VARCHAR(64);
  DECLARE c CURSOR FOR SELECT table_name FROM information_schema.tables
    WHERE table_schema = @hrdb AND table_name IN ('t_employee','u_department','u_parentdepts','t_room','t_dormitory','t_bankaccount','t_roomfees','t_account','t_attleavebill','v_employee');
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO t;
    IF done THEN LEAVE l; END IF;
    SET @s = CONCAT('CREATE VIEW dbo.`', t, '` AS SELECT * FROM `', @hrdb, '`.`', t, '`');
    PREPARE st FROM @s; EXECUTE st; DEALLOCATE PREPARE st;
  END LOOP;
  CLOSE c;
END //
DELIMITER ;
CALL make_dbo_views();
DROP PROCEDURE make_dbo_views;
