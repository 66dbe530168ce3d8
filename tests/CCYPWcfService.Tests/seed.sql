INSERT INTO Category VALUES (1,'餐饮'),(2,'医疗');
INSERT INTO CIND VALUES ('A1',1,'中餐');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<21) INSERT INTO CIND SELECT printf('C%02d',i),3,'C'||i FROM n;
INSERT INTO CCYPIndex VALUES ('A1',10),('A1',11);
INSERT INTO CCYP VALUES (10,'金龙酒家','Golden Dragon',NULL,NULL,NULL,NULL),(11,'银龙饭店','Silver Dragon',NULL,NULL,NULL,NULL),(12,'华人牙科','Dental','关于','老店','dental@x.com','dental.com');
INSERT INTO CCYPBranch VALUES (1,10,'1 Main','Flushing','NY','11354','111',NULL,NULL,40.76,-73.83),(2,10,'2 Main','Manhattan','NY','10013','222',NULL,NULL,40.71,-74.0),(3,11,'3 Main','Boston','MA','02111','333',NULL,NULL,42.35,-71.06),(4,12,'4 Main','Flushing','NY','11354','444',NULL,NULL,40.75,-73.82);
INSERT INTO ZenmemexRegion VALUES ('Boston',42.36,-71.05);
