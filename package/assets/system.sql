-- The system database the package ships (package/assets/system.db is made from this file).
CREATE TABLE dbver(ver integer);
INSERT INTO dbver(ver) VALUES (1);
-- Domains tried in order_id order; server.json is fetched from gameserver.<domain>.
-- down.example is not served by the server stand-in, so the client fails over to cardgame.example.
CREATE TABLE server_domain(domain text, is_test integer, order_id integer);
INSERT INTO server_domain(domain, is_test, order_id) VALUES ('down.example', 1, 1);
INSERT INTO server_domain(domain, is_test, order_id) VALUES ('cardgame.example', 1, 2);
INSERT INTO server_domain(domain, is_test, order_id) VALUES ('down.example', 0, 1);
INSERT INTO server_domain(domain, is_test, order_id) VALUES ('cardgame.example', 0, 2);
