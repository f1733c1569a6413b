-- Tables read by DBDao and MainForm.makeSqlStr; rerunning keeps the rows already there.
CREATE TABLE IF NOT EXISTS hosts (id INT PRIMARY KEY, host_name VARCHAR(255));
CREATE TABLE IF NOT EXISTS groups (id INT PRIMARY KEY, group_name VARCHAR(255), parent_id INT);
CREATE TABLE IF NOT EXISTS grpprocs (process_name VARCHAR(255) PRIMARY KEY, disp_name VARCHAR(255));
CREATE TABLE IF NOT EXISTS usehorprocs (host_id INT, process_name VARCHAR(255), polling_time DATETIME, num INT);
CREATE TABLE IF NOT EXISTS rlthstgrps (host_id INT, group_id INT);
CREATE TABLE IF NOT EXISTS grpauths (org_grp_id INT, group_id INT);
CREATE TABLE IF NOT EXISTS optusers (account VARCHAR(255));
