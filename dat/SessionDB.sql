-- Schema of a new session database (run by TLra_AdoNet_DatabaseDataModule.CreateNewDataBase).
-- MetaData describes the star schema the graph queries use: a row with [Join Table Name] joins
-- a fact table's [Field Name] to the table of that name; a row with [Dimension Type] names a
-- dimension (discrete, disc_num, seq_disc, disc_ids, continuous, cont_num) stored in
-- [Table Name].[Field Name]; a continuous dimension's [Related Dimension] is 'nil' or its base.
CREATE TABLE MetaData ([Table Name] TEXT, [Field Name] TEXT, [Join Table Name] TEXT, [Dimension Type] TEXT, [Related Dimension] TEXT);
CREATE TABLE Result ([Result ID] INTEGER, [Result Name] TEXT, [Scenario Name] TEXT, [Result Start Time] INTEGER, [Result End Time] INTEGER);
CREATE TABLE Event_map ([Event ID] INTEGER, [Event Type] TEXT, [Event Name] TEXT, [Describe ID] INTEGER);
CREATE TABLE Host ([Host ID] INTEGER, [Host Name] TEXT, [Host Location] TEXT, [Host Type] TEXT);
CREATE TABLE Event_meter ([Event Instance ID] DOUBLE, [Event ID] INTEGER, [End Time] DOUBLE, [Value] DOUBLE, [Status1] INTEGER,
  [Tree Path ID] INTEGER, [Group ID] INTEGER, [Vuser ID] INTEGER, [Host ID] INTEGER, [Script ID] INTEGER, [Father ID] INTEGER,
  [Result ID] INTEGER, [Aminimum] DOUBLE, [Amaximum] DOUBLE, [AsumSq] DOUBLE, [Acount] DOUBLE, [Think Time] DOUBLE);
CREATE TABLE Monitor_meter ([Event Instance ID] DOUBLE, [Event ID] INTEGER, [End Time] DOUBLE, [Value] DOUBLE, [Host ID] INTEGER,
  [Father ID] INTEGER, [Result ID] INTEGER, [Aminimum] DOUBLE, [Amaximum] DOUBLE, [AsumSq] DOUBLE, [Acount] DOUBLE);
CREATE TABLE Breakdown_map ([Event ID] INTEGER, [Event Type] TEXT, [Event Name] TEXT, [Event Full Name] TEXT);
CREATE TABLE BreakDown_meter ([Event Instance ID] DOUBLE, [Event ID] INTEGER, [End Time] DOUBLE, [Value] DOUBLE, [Status1] INTEGER,
  [Tree Path ID] INTEGER, [Group ID] INTEGER, [Vuser ID] INTEGER, [Host ID] INTEGER, [Script ID] INTEGER, [Father ID] INTEGER,
  [Result ID] INTEGER, [Think Time] DOUBLE, [Wasted Time] DOUBLE, [Father Instance ID] DOUBLE, [DNS Resolution] DOUBLE, [Connection] DOUBLE,
  [Network] DOUBLE, [Server] DOUBLE, [First Buffer] DOUBLE, [Receive] DOUBLE, [SSL Handshaking] DOUBLE, [FTP Authentication] DOUBLE,
  [Size] DOUBLE, [Error] DOUBLE, [Client] DOUBLE);
CREATE TABLE VuserEvent_meter ([Event Instance ID] DOUBLE, [Vuser ID] INTEGER, [Group ID] INTEGER, [Host ID] INTEGER, [Vuser Status ID] INTEGER,
  [Vuser End Status ID] INTEGER, [InOut Flag] INTEGER, [End Time] DOUBLE, [Result ID] INTEGER, [Script ID] INTEGER);
CREATE TABLE Script ([Script ID] INTEGER, [Script Name] TEXT);
CREATE TABLE VuserID ([Vuser ID] INTEGER, [VuserID] INTEGER);
CREATE TABLE VuserGroup ([Group ID] INTEGER, [Group Name] TEXT);
CREATE TABLE VuserStatus ([Vuser Status ID] INTEGER, [Vuser Status Name] TEXT);
CREATE TABLE VuserEndStatus ([Vuser End Status ID] INTEGER, [Vuser End Status Name] TEXT);
CREATE TABLE Error_meter ([Event Instance ID] integer, [Event ID] integer, [End Time] Double, [Error Number] integer, [Group ID] integer,
  [Error ID] integer, [Vuser ID] integer, [Host ID] integer, [Script ID] integer, [Result ID] integer, [Line Number] integer,
  [Parent Handle] double, [Action ID] integer, [File ID] integer, [Father ID] integer, [Iteration Number] integer);
CREATE TABLE ErrorMessage ([Error ID] Integer, [Error Message] Text (128));
CREATE TABLE ScriptActions ([Action ID] Integer, [Action Name] Text (50));
CREATE TABLE ScriptFiles ([File ID] Integer, [File Name] Text (50));
CREATE TABLE Event_path ([Tree Path ID] Integer, [Tree Path] Text (120));
CREATE TABLE Breakdown_path ([Tree Path ID] Integer, [Tree Path] Text (120));
CREATE TABLE RTSInfo ([RTS ID] Integer, [Result ID] Byte, [Script ID] Integer, [File Name] Text (50), [Script Type] Text (50), [PathToScript] Text (120));
CREATE TABLE MsrsTreePath ([Tree Path ID] INTEGER, [Parent Path ID] INTEGER, [Msr Type Code] INTEGER, [Msr ID] INTEGER);
CREATE TABLE URL_map ([URL ID] INTEGER, [URL Short Name] TEXT, [URL] TEXT);
CREATE TABLE J2EE_Methods ([Method ID] INTEGER, [Layer Name] TEXT, [Class Name] TEXT, [Method Name] TEXT);
CREATE TABLE SARM_Areas ([Area ID] INTEGER, [Area Name] TEXT);
CREATE TABLE Elements_map ([Element ID] INTEGER, [Element Type] TEXT, [Element Name] TEXT);
CREATE TABLE Description ([Describe ID] INTEGER, [DescText] TEXT);
CREATE TABLE Notifications ([Property Name] TEXT, [Property Value1] TEXT, [Property Value2] TEXT, [FVal1] DOUBLE, [FVal2] DOUBLE, [IntVal] INTEGER, [Add Info] TEXT);
CREATE TABLE MastersMap ([Table Name] TEXT);
INSERT INTO MetaData VALUES ('Event_meter', 'Event ID', 'Event_map', NULL, NULL);
INSERT INTO MetaData VALUES ('Event_meter', 'Host ID', 'Host', NULL, NULL);
INSERT INTO MetaData VALUES ('Event_meter', 'Result ID', 'Result', NULL, NULL);
INSERT INTO MetaData VALUES ('Monitor_meter', 'Event ID', 'Event_map', NULL, NULL);
INSERT INTO MetaData VALUES ('Monitor_meter', 'Host ID', 'Host', NULL, NULL);
INSERT INTO MetaData VALUES ('Monitor_meter', 'Result ID', 'Result', NULL, NULL);
INSERT INTO MetaData VALUES ('Event_meter', 'End Time', NULL, 'continuous', 'nil');
INSERT INTO MetaData VALUES ('Event_meter', 'Value', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Monitor_meter', 'End Time', NULL, 'continuous', 'nil');
INSERT INTO MetaData VALUES ('Monitor_meter', 'Value', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Event_map', 'Event Name', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Event_map', 'Event Type', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Host', 'Host Name', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Result', 'Result Name', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('VuserEvent_meter', 'Vuser Status ID', 'VuserStatus', NULL, NULL);
INSERT INTO MetaData VALUES ('VuserEvent_meter', 'Host ID', 'Host', NULL, NULL);
INSERT INTO MetaData VALUES ('VuserEvent_meter', 'Result ID', 'Result', NULL, NULL);
INSERT INTO MetaData VALUES ('VuserEvent_meter', 'End Time', NULL, 'continuous', 'nil');
INSERT INTO MetaData VALUES ('VuserEvent_meter', 'InOut Flag', NULL, 'continuous', 'Vuser Status Name');
INSERT INTO MetaData VALUES ('VuserStatus', 'Vuser Status Name', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Error_meter', 'Error ID', 'ErrorMessage', NULL, NULL);
INSERT INTO MetaData VALUES ('Error_meter', 'Host ID', 'Host', NULL, NULL);
INSERT INTO MetaData VALUES ('Error_meter', 'Result ID', 'Result', NULL, NULL);
INSERT INTO MetaData VALUES ('Error_meter', 'End Time', NULL, 'continuous', 'nil');
INSERT INTO MetaData VALUES ('Error_meter', 'Error Number', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Error_meter', 'Line Number', NULL, 'continuous', 'Error Number');
INSERT INTO MetaData VALUES ('ErrorMessage', 'Error Message', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Event ID', 'Breakdown_map', NULL, NULL);
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Host ID', 'Host', NULL, NULL);
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Result ID', 'Result', NULL, NULL);
INSERT INTO MetaData VALUES ('Breakdown_meter', 'End Time', NULL, 'continuous', 'nil');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Value', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'DNS Resolution', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Connection', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Network', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Server', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'First Buffer', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Receive', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'SSL Handshaking', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'FTP Authentication', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Size', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Error', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Client', NULL, 'continuous', 'Event Name');
INSERT INTO MetaData VALUES ('Breakdown_meter', 'Tree Path ID', NULL, 'disc_ids', 'Breakdown_path');
INSERT INTO MetaData VALUES ('Breakdown_map', 'Event Name', NULL, 'discrete', 'nil');
INSERT INTO MetaData VALUES ('Breakdown_map', 'Event Type', NULL, 'discrete', 'nil');
