-- The user database the package ships (package/assets/user.db is made from this file).
CREATE TABLE dbver(ver integer);
INSERT INTO dbver(ver) VALUES (1);
-- New-tips badge state per user and event (YZTools.setNewTipsSate / getNewTipsState).
CREATE TABLE new_state(uid text, event_id text, state integer, unique(uid, event_id));
