-- Schema and seed data of the IPO database (SQLite); application dates are days before the day the database is made
CREATE TABLE Groups (nGroupId INTEGER PRIMARY KEY, sGroupName TEXT);
CREATE TABLE Users (sUserId TEXT PRIMARY KEY, nGroupId INTEGER, sUserName TEXT, nIsAdmin INTEGER, nStatus INTEGER);
CREATE TABLE UserACL (sUserId TEXT, nPageId INTEGER);
CREATE TABLE Messages (sMsgCode TEXT PRIMARY KEY, sMsgValue TEXT);
CREATE TABLE Resources (sCulture TEXT, sName TEXT, sValue TEXT);
CREATE TABLE Exchanges (nExchangeID INTEGER PRIMARY KEY, sExchangeName TEXT);
CREATE TABLE IPOs (sIPOCode TEXT PRIMARY KEY, nOfferType INTEGER, EndDate TEXT, dtConfigureTime TEXT, sAddSubtract TEXT);
CREATE TABLE Applications (nApplicationNo INTEGER PRIMARY KEY, sIPOCode TEXT, nExchangeID INTEGER, sClientId TEXT, nGroupId INTEGER,
  sCategory TEXT DEFAULT 'RETAIL', nQuantity INTEGER, nAmount INTEGER, nBidPrice INTEGER, nCutOffPrice INTEGER DEFAULT 0,
  nPaymentMode INTEGER, dtApplicationDate TEXT, sStatus TEXT, sReason TEXT DEFAULT 'Invalid DP details', sPANNo TEXT DEFAULT 'ABCDE1234F',
  nRevisions INTEGER DEFAULT 0, sSubBroker TEXT DEFAULT '', sSubBrokerCode TEXT DEFAULT '', sManual TEXT DEFAULT 'N',
  sEnteredBy TEXT DEFAULT 'ADMIN', dtEntryTime TEXT DEFAULT '10:00', sIPAddress TEXT DEFAULT '127.0.0.1', sSentToExch TEXT DEFAULT 'N',
  sModifyInEI TEXT DEFAULT 'N', sPaymentBank TEXT DEFAULT 'State Bank', sPaymentBranch TEXT DEFAULT 'Fort', sPaymentAccountNo TEXT DEFAULT '0012345',
  sChequeNo TEXT DEFAULT '');

INSERT INTO Groups VALUES (1, 'Retail'), (2, 'Corporate');
INSERT INTO Users VALUES ('ADMIN', 1, 'Back Office', 1, 1), ('ADMIN2', 1, 'Back Office 2', 1, 1),
  ('C001', 1, 'Ravi Kumar', 0, 1), ('C002', 1, 'Anil Shah', 0, 2), ('C003', 2, 'Mehta Corp', 0, 1);
INSERT INTO UserACL VALUES ('ADMIN', 12);
INSERT INTO Messages VALUES ('WA287', 'Invalid Client Id for the selected group');
INSERT INTO Resources VALUES ('en-US', 'Amount', 'Amount (Rs.)'), ('en-US', 'Quantity', 'Bid Quantity');
INSERT INTO Exchanges VALUES (1, 'NSE'), (2, 'BSE'), (3, 'MSE');
INSERT INTO IPOs VALUES ('ALPHA', 1, '2099-12-31 17:00', '05:30', '-'), ('BETA', 1, datetime('now', 'localtime', '+2 hours'), '05:30', '-'),
  ('GAMMA', 1, date('now', 'localtime', '-3 day'), '', ''), ('DELTA', 2, date('now', 'localtime', '-30 day'), '', ''),
  ('OMEGA', 3, '2099-12-31 17:00', '', '');

INSERT INTO Applications (nApplicationNo, sIPOCode, nExchangeID, sClientId, nGroupId, nQuantity, nAmount, nBidPrice, nPaymentMode,
  dtApplicationDate, sStatus, nRevisions, sSubBroker, sSubBrokerCode, sManual, sSentToExch, sModifyInEI) VALUES
  (1001, 'ALPHA', 1, 'C001', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-1 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1002, 'ALPHA', 2, 'C001', 1, 50, 750000, 15000, 2, date('now', 'localtime', '-2 day'), 'RREJ', 1, 'Shah Securities', 'SB01', 'N', 'Y', 'N'),
  (1003, 'ALPHA', 1, 'C003', 2, 200, 3000000, 15000, 3, date('now', 'localtime', '-2 day'), 'CREJ', 0, '', '', 'N', 'N', 'N'),
  (1004, 'ALPHA', 3, 'C002', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-3 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1005, 'ALPHA', 0, 'WALK1', 1, 100, 1500000, 15000, 2, date('now', 'localtime', '-3 day'), 'REJ', 0, '', '', 'Y', 'N', 'N'),
  (1006, 'ALPHA', 1, 'C001', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-4 day'), 'REJ', 3, '', '', 'N', 'Y', 'Y'),
  (1007, 'BETA', 1, 'C001', 1, 10, 125050, 12505, 1, date('now', 'localtime', '-1 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1008, 'GAMMA', 1, 'C001', 1, 10, 100000, 10000, 1, date('now', 'localtime', '-4 day'), 'PIR', 0, '', '', 'N', 'N', 'N'),
  (1009, 'GAMMA', 2, 'C003', 2, 10, 100000, 10000, 1, date('now', 'localtime', '-5 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1010, 'DELTA', 1, 'C001', 1, 10, 200000, 20000, 1, date('now', 'localtime', '-5 day'), 'PIR', 0, '', '', 'N', 'N', 'N'),
  (1011, 'OMEGA', 1, 'C001', 1, 10, 300000, 30000, 1, date('now', 'localtime', '-2 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1012, 'ALPHA', 1, 'C001', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-6 day'), 'ACC', 0, '', '', 'N', 'N', 'N'),
  (1013, 'ALPHA', 2, 'C001', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-7 day'), 'RREJ', 1, 'Mehta Broking', 'SB02', 'N', 'N', 'N'),
  (1014, 'ALPHA', 1, 'C003', 2, 100, 1500000, 15000, 1, date('now', 'localtime', '-8 day'), 'REJ', 0, '', '', 'N', 'N', 'N'),
  (1015, 'ALPHA', 1, 'C001', 1, 100, 1500000, 15000, 1, date('now', 'localtime', '-9 day'), 'PIR', 0, '', '', 'N', 'N', 'N');
