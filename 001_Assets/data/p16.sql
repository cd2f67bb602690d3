-- The config database p16.db (Config.DatabaseName) as SQL text. The start's build runs this file
-- into a fresh SQLite file, StreamingAssets/p16.db; Cfg.DoInit reads every table below.
-- Tables: one per row class read by Cfg.DoInit, columns named as the class maps them (public
-- get/set properties, inherited ones included). Rows: the plainest set for the starting city
-- (the stand-in server's UinfoMock city, player level 1) and the jobs; text is a term as Lang.Get
-- takes it.
CREATE TABLE cfg_state_build(lv INT,build INT,metal INT,crystal INT,energy INT,exp INT,face INT);
CREATE TABLE cfg_lv_state(lv INT,exp INT,store_metal INT,store_crystal INT);
CREATE TABLE cfg_state_reward(id INT,type INT,count INT,reward TEXT DEFAULT '');
CREATE TABLE cfg_lv_role(role_lv INT,role_exp INT,tili_buy INT,remind INT,"desc" TEXT DEFAULT '',reward TEXT DEFAULT '');
CREATE TABLE cfg_lv_feature(name TEXT DEFAULT '',type INT,commander_lv_unlock INT,commander_lv_notice INT,command_center_lv INT,research_lab_lv INT,"desc" TEXT DEFAULT '',icon TEXT DEFAULT '',pos INT);
CREATE TABLE cfg_lv_office(office_lv INT,office_name TEXT DEFAULT '',need_item TEXT DEFAULT '',need_face TEXT DEFAULT '',office_desc TEXT DEFAULT '',icon TEXT DEFAULT '',att_mod INT);
CREATE TABLE cfg_lv_yard(lv INT,ship_lv INT,letter INT,star_lv INT);
CREATE TABLE cfg_rebel_dungeon(mid INT,mname TEXT DEFAULT '',pos TEXT DEFAULT '',sign TEXT DEFAULT '',monst TEXT DEFAULT '',m_get_first TEXT DEFAULT '',m_get_second TEXT DEFAULT '',type INT,chapter INT,ship_reward TEXT DEFAULT '',guide TEXT DEFAULT '');
CREATE TABLE cfg_battle_ship(ship_id INT,name TEXT DEFAULT '',type INT,display TEXT DEFAULT '',star_lv INT,qua INT,battle_weight INT,ship_trait INT,itemid INT,first_atk_ts REAL,atk_interval REAL,"desc" TEXT DEFAULT '',desc_key TEXT DEFAULT '',turn_to_item_num INT,honour_coin INT,itemno INT,equip_slot_type TEXT DEFAULT '',stat_mod TEXT DEFAULT '',step_item_num_set TEXT DEFAULT '',begin_stat_lv INT);
CREATE TABLE cfg_lv_ship(lv INT,type INT,exp INT);
CREATE TABLE cfg_dungeon_monst(ship_id INT,name TEXT DEFAULT '',type INT,display TEXT DEFAULT '',star_lv INT,qua INT,cannon INT,laser INT,missile INT,plane INT,armor INT,shield INT,anti_aircraft INT,hp_max INT,miss INT,atk_interval INT,first_atk_ts INT);
CREATE TABLE cfg_monst(ship_id INT,name TEXT DEFAULT '',type INT,display TEXT DEFAULT '',star_lv INT,qua INT,cannon INT,laser INT,missile INT,plane INT,armor INT,shield INT,anti_aircraft INT,hp_max INT,miss INT,atk_interval INT,first_atk_ts INT);
CREATE TABLE cfg_special_monst(ship_id INT,name TEXT DEFAULT '',type INT,display TEXT DEFAULT '',star_lv INT);
CREATE TABLE cfg_ship_qua(qua_id INT,ship_qua_mod INT,ship_qua_step_mod REAL);
CREATE TABLE cfg_ship_trait(id INT,fire INT,armor INT,shield INT,anti_aircraft INT,hp_max INT);
CREATE TABLE cfg_fight(ship_type INT,cannon INT,missile INT,laser INT,plane INT,armor INT,shield INT,anti_aircraft INT,hp INT);
CREATE TABLE cfg_item(itemid INT,stack INT,type INT,show_seq INT,usage INT,use_desc TEXT DEFAULT '',use_num INT,qua INT,issell INT,sellcoin INT,name TEXT DEFAULT '',"desc" TEXT DEFAULT '',show_in_bag INT,icon1 TEXT DEFAULT '',icon2 TEXT DEFAULT '');
CREATE TABLE cfg_item_price(itemid INT,price INT);
CREATE TABLE cfg_lv_shop(lv INT,exp INT);
CREATE TABLE cfg_talent(id INT,talent INT,level INT,buff INT,qua INT,need_gold INT,time INT,first_time INT,building_type INT,building_level INT);
CREATE TABLE cfg_equip(id INT,type INT,model INT,name TEXT DEFAULT '',"desc" TEXT DEFAULT '',qua INT,star INT,cannon INT,laser INT,missile INT,plane INT,armor INT,shield INT,anti_aircraft INT,hp INT,needitem TEXT DEFAULT '',icon TEXT DEFAULT '',icon2 TEXT DEFAULT '');
CREATE TABLE cfg_equip_slot(equip_index INT,lv INT);
CREATE TABLE cfg_lv_building(building_level INT,building_type INT,need_metal INT,need_crystal INT,need_energy INT,need_time INT,"desc" TEXT DEFAULT '',desc2 TEXT DEFAULT '',building_exp INT,need_user_lv INT,need_main_lv INT,building_fight INT,auto_seq INT);
CREATE TABLE cfg_building_unlock(building_pos INT,building_type INT,user_lv INT,main_lv INT,mission_id INT,dungeon_id INT,unlock_type INT);
CREATE TABLE cfg_lv_barr(barr_lv INT,barr_speed INT,barr_max INT,barr_time INT,free_queue INT,button INT);
CREATE TABLE cfg_lv_gold_barr(g_lv INT,g_add_max INT,need_gold INT);
CREATE TABLE cfg_lv_barr_upgrade(lv INT,ulv INT,total_ts INT,need_item TEXT DEFAULT '',tip_ulv INT);
CREATE TABLE cfg_lv_store(store_lv INT,store_type INT,fight_mod INT,store_max INT);
CREATE TABLE cfg_lv_res(building_type INT,building_level INT,output_hour INT);
CREATE TABLE cfg_tech(tid INT,ttype INT,tname TEXT DEFAULT '',blvneed TEXT DEFAULT '',tidneed TEXT DEFAULT '',tlv INT,needtime INT,needitem TEXT DEFAULT '',totalstep INT,tdesc TEXT DEFAULT '',tvalue INT,pos INT,loc INT,ts INT,"order" INT,icon TEXT DEFAULT '');
CREATE TABLE cfg_work_shop(team_type INT,product_need TEXT DEFAULT '',produce_time INT,blv_need INT,graph_qua INT);
CREATE TABLE cfg_vip_shop(id INT,itemid INT,name TEXT DEFAULT '',type INT,"desc" TEXT DEFAULT '',gift_contents TEXT DEFAULT '',count INT,place INT,reduce_buy_gold INT,max_gold INT,gold_inc INT,condition TEXT DEFAULT '',refresh_rate TEXT DEFAULT '',refresh_max_num TEXT DEFAULT '',shop_lv_max_buy TEXT DEFAULT '',buy_itemid INT,reduce_rate INT,reduce_buy_num INT,item_effect_time INT,shop_exp INT,"group" INT,group_exchange INT);
CREATE TABLE cfg_mail(id INT,type INT,out_title TEXT DEFAULT '',out_desc TEXT DEFAULT '',in_title TEXT DEFAULT '',in_desc TEXT DEFAULT '');
CREATE TABLE cfg_mission(tid INT,name TEXT DEFAULT '',mission_desc TEXT DEFAULT '',reward TEXT DEFAULT '',"create" TEXT DEFAULT '',mission_finish TEXT DEFAULT '',gtype INT,show_seq INT,value INT,show_group INT,click TEXT DEFAULT '',mission_group INT,auto_click INT,need_count INT,tid_need INT);
CREATE TABLE cfg_state_mission(tid INT,step INT,type INT,mission_desc TEXT DEFAULT '',mission_group INT,mission_finish TEXT DEFAULT '',reward_res TEXT DEFAULT '',reward_other TEXT DEFAULT '',need_count INT,condition TEXT DEFAULT '',weight INT,click TEXT DEFAULT '');
CREATE TABLE cfg_ship_preunlock_mission(progress_start INT,progress_end INT,ship_id INT,step INT,rewards TEXT DEFAULT '');
CREATE TABLE cfg_daily_mission(tid INT,mission_group INT,name TEXT DEFAULT '',mission_finish TEXT DEFAULT '',mission_desc TEXT DEFAULT '');
CREATE TABLE cfg_daily_star(star INT,rate INT,reward TEXT DEFAULT '',tids TEXT DEFAULT '');
CREATE TABLE cfg_npc_castle_name(planet_name TEXT DEFAULT '',area_name TEXT DEFAULT '',castle_type_name TEXT DEFAULT '',pos_x INT,pos_y INT,world_pos INT,castle_level INT);
CREATE TABLE cfg_icon_open(id INT,icon TEXT DEFAULT '',area INT,user_lv INT,mission_id INT);
CREATE TABLE cfg_item_way(itemid INT,way1_icon TEXT DEFAULT '',way2_icon TEXT DEFAULT '',way3_icon TEXT DEFAULT '',way1 TEXT DEFAULT '',way2 TEXT DEFAULT '',way3 TEXT DEFAULT '',way4 TEXT DEFAULT '',way1_param TEXT DEFAULT '',way2_param TEXT DEFAULT '',way3_param TEXT DEFAULT '',way4_param TEXT DEFAULT '',way1_limit TEXT DEFAULT '',way2_limit TEXT DEFAULT '',way3_limit TEXT DEFAULT '',way4_limit TEXT DEFAULT '',way4_icon TEXT DEFAULT '');
CREATE TABLE cfg_ship_display(id INT,fix_base INT,fix_inc INT,show_ship TEXT DEFAULT '',item_id INT,gold INT,gold_ten INT,show_lv INT,single_rmb_open_degree INT,max_rmb_plan_degree REAL,next_id INT,lv_open_degree REAL,desc1 TEXT DEFAULT '',desc2 TEXT DEFAULT '',desc2_color TEXT DEFAULT '',desc3 TEXT DEFAULT '');
CREATE TABLE cfg_dialogue(id INT,place INT,icon INT,param TEXT DEFAULT '',title TEXT DEFAULT '',word TEXT DEFAULT '');
CREATE TABLE cfg_act(aid INT,priority INT,act_title TEXT DEFAULT '',act_desc TEXT DEFAULT '',no_end INT);
CREATE TABLE cfg_act_2003(tid INT,name TEXT DEFAULT '',day INT,page INT,page_name TEXT DEFAULT '',show_seq INT,mission_group INT,mission_finish INT,click TEXT DEFAULT '',reward TEXT DEFAULT '',need_count INT);
CREATE TABLE cfg_act_2019(tid INT,mission_desc TEXT DEFAULT '',mission_group INT,mission_finish TEXT DEFAULT '',reward_0 TEXT DEFAULT '',reward_1 TEXT DEFAULT '',reward_2 TEXT DEFAULT '');
CREATE TABLE cfg_month_privilege(id INT,name TEXT DEFAULT '',item INT);
CREATE TABLE cfg_ship_tech_clone(id TEXT DEFAULT '',type INT,ship_id INT,name TEXT DEFAULT '',condition TEXT DEFAULT '',"desc" TEXT DEFAULT '',pro_id INT,cannon INT,laser INT,missile INT,plane INT,shield INT,anti_aircraft INT,hp INT);
CREATE TABLE cfg_payment(id INT,name TEXT DEFAULT '',price TEXT DEFAULT '',"desc" TEXT DEFAULT '',qua INT);
CREATE TABLE cfg_chief_rights(id INT,job0 INT,job1 INT,job2 INT,job3 INT,job4 INT,note TEXT DEFAULT '');
CREATE TABLE cfg_user_map_res(resid INT,land_type INT,land_lv INT,need_ts INT,output TEXT DEFAULT '',cost TEXT DEFAULT '',limit_count INT,prior_type INT,name TEXT DEFAULT '',name_type INT,"desc" TEXT DEFAULT '',delay INT);
CREATE TABLE cfg_world_mission_detail(tid INT,mission_advise TEXT DEFAULT '',mission_desc TEXT DEFAULT '',mission_desc2 TEXT DEFAULT '');
CREATE TABLE cfg_help(id INT,title TEXT DEFAULT '',"desc" TEXT DEFAULT '');

-- state (faction) levels 1..8 at most, one build per (lv, build)
INSERT INTO cfg_lv_state VALUES(1,200,100000,100000),(2,1000,200000,200000),(3,3000,300000,300000);
INSERT INTO cfg_state_build VALUES(1,1,1000,0,0,10,10),(1,2,0,0,0,100,50),(2,1,2000,0,0,20,20),(2,2,0,0,0,200,100),
 (1,3,1500,600,0,30,15),(1,4,2000,800,0,40,20),(1,5,2500,1000,0,50,25),(1,6,3000,1200,600,60,30),(1,7,3500,1400,700,70,35),(1,8,4000,1600,800,80,40),(1,9,4500,1800,900,90,45),(1,10,5000,2000,1000,100,50),(1,11,5500,2200,1100,110,55),(2,3,3000,1200,0,60,30),(2,4,4000,1600,0,80,40),(2,5,5000,2000,0,100,50),(2,6,6000,2400,1200,120,60),(2,7,7000,2800,1400,140,70),(2,8,8000,3200,1600,160,80),(2,9,9000,3600,1800,180,90),(2,10,10000,4000,2000,200,100),(2,11,11000,4400,2200,220,110),(3,1,1500,0,0,30,15),(3,2,3000,0,0,60,30),(3,3,4500,1800,0,90,45),(3,4,6000,2400,0,120,60),(3,5,7500,3000,0,150,75),(3,6,9000,3600,1800,180,90),(3,7,10500,4200,2100,210,105),(3,8,12000,4800,2400,240,120),(3,9,13500,5400,2700,270,135),(3,10,15000,6000,3000,300,150),(3,11,16500,6600,3300,330,165);
INSERT INTO cfg_state_reward VALUES(1,1,1,'10|100'),(2,1,2,'10|50'),(3,2,1,'1|10000'),(4,3,1,'10|50'),(5,3,5,'10|100'),(6,3,10,'10|200');

-- commander levels: role_exp is the exp to the next level
INSERT INTO cfg_lv_role VALUES(1,100,10,0,'','10|10'),(2,300,20,0,'','10|20'),(3,600,30,0,'','10|30'),
 (4,200,30,0,'',''),(5,200,30,0,'',''),(6,200,30,0,'',''),(7,200,30,0,'',''),(8,200,30,0,'',''),(9,200,30,0,'',''),
 (10,200,30,0,'',''),(11,200,30,0,'',''),(12,200,30,0,'',''),(13,200,30,0,'',''),(14,200,30,0,'',''),(15,200,40,1,'','10|100');
-- levels 16..200, for the jobs the code gates at higher commander levels (40, 45, 200)
INSERT INTO cfg_lv_role WITH RECURSIVE n(lv) AS (SELECT 16 UNION ALL SELECT lv + 1 FROM n WHERE lv < 200) SELECT lv,200,40,0,'','' FROM n;
INSERT INTO cfg_lv_feature(name,type,commander_lv_unlock,commander_lv_notice,command_center_lv,research_lab_lv,"desc",icon,pos)
 VALUES('Tech',3,2,1,0,1,'Research techs','icon_tech',0),('Fleet',2,3,2,1,0,'Lead a fleet','icon_fleet',10),('Nation',1,15,15,0,0,'Serve the nation','icon_country',0);
INSERT INTO cfg_lv_office VALUES(1,'Private','','','Lowest rank','office_1',0),(2,'Corporal','1|1000','20','Second rank','office_2',5),(3,'Sergeant','1|5000,2|2000','200','Third rank','office_3',10);
INSERT INTO cfg_lv_yard VALUES(1,1,1,1),(2,2,1,1);

-- pirate stages: pos "column 1-5,row from 1", monst "ship_id|count,...", at most one ship_reward per chapter ("ship_id|_|_|search gold,..." on a boss, type 2)
INSERT INTO cfg_rebel_dungeon VALUES(1,'Stage 1','3,1','','100001|1','1|1000','1|500',1,1,'',''),
 (2,'Stage 2','4,2','','100001|2','1|2000','1|800',2,1,'10000103',''),(3,'Stage 3','3,3','1','100002|1','2|2000','2|800',1,2,'',''),
 (4,'Stage 4','2,4','','100002|2','1|3000','1|1000',2,2,'10000103|0|0|50,10000102|0|0|30','');

-- ships: itemid (shard) unique, display "prefix_N", type 1..5; lv_ship ordered with the top lv last
INSERT INTO cfg_battle_ship(ship_id,name,type,display,star_lv,qua,battle_weight,ship_trait,itemid,first_atk_ts,atk_interval,"desc",desc_key,turn_to_item_num,itemno,equip_slot_type,stat_mod,step_item_num_set,begin_stat_lv)
 VALUES(10000101,'Guard',1,'huwei_1',1,1,1,1,100101,1.0,2.0,'A light guard ship','Fast',10,10,'1,2','10|0|0|0|5|0|20','0|10|20|30',10),
 (10000102,'Cruiser',2,'xunyang_1',1,2,2,2,100102,1.5,2.5,'A cruiser','Tough',20,20,'1,2','0|0|10|0|8|2|30','0|10|20|30',10),
 (10000103,'Carrier',3,'hangmu_1',1,3,3,3,100103,2.0,3.0,'A carrier','Planes',30,30,'1,2','0|10|0|0|4|4|25','0|10|20|30',10);
INSERT INTO cfg_lv_ship VALUES(1,1,0),(1,2,0),(1,3,0),(1,4,0),(1,5,0),(2,1,100),(2,2,100),(2,3,100),(2,4,100),(2,5,100),
 (3,1,300),(3,2,300),(3,3,300),(3,4,300),(3,5,300);
INSERT INTO cfg_dungeon_monst(ship_id,name,type,display,star_lv,qua,cannon,laser,missile,plane,armor,shield,anti_aircraft,hp_max,miss,atk_interval,first_atk_ts)
 VALUES(100001,'Pirate',1,'huwei_1',1,1,10,10,10,0,5,5,0,100,0,2,1),(100002,'Pirate Boss',2,'xunyang_1',1,2,20,20,20,0,10,10,0,300,0,2,1);
INSERT INTO cfg_monst(ship_id,name,type,display,star_lv,qua,cannon,laser,missile,plane,armor,shield,anti_aircraft,hp_max,miss,atk_interval,first_atk_ts)
 VALUES(3001,'Raider',1,'huwei_1',1,1,10,10,10,0,5,5,0,100,0,2,1),(3002,'Warship',2,'xunyang_1',1,2,60,60,60,0,10,10,0,300,0,2,1);
INSERT INTO cfg_special_monst VALUES(1,'Guardian',2,'xunyang_1',1);
INSERT INTO cfg_ship_qua VALUES(1,10000,1.0),(2,12000,1.1),(3,15000,1.2);
INSERT INTO cfg_ship_trait VALUES(1,10,10,10,0,100),(2,8,15,15,5,150),(3,5,8,8,15,120);
INSERT INTO cfg_fight VALUES(1,3,3,3,0,2,2,0,1),(2,2,2,2,0,3,3,1,1),(3,1,1,1,5,1,1,2,1),(4,2,2,2,0,2,2,2,1),(5,3,1,1,0,2,2,0,1);

-- items: resources 1-3, gold 10, exp 11, stamina 13, speed-ups 13001-13003, build teams 15001-15002,
-- resource packs, ship shards 100101-100103, an equipment blueprint 1001, the star broadcast 14001
INSERT INTO cfg_item(itemid,stack,type,show_seq,usage,use_desc,use_num,qua,name,"desc",show_in_bag,icon1,icon2) VALUES
 (1,0,1,1,0,'',0,1,'Metal','Metal for building',0,'1','1'),
 (2,0,1,2,0,'',0,1,'Crystal','Crystal for building',0,'2','2'),
 (3,0,1,3,0,'',0,1,'Energy','Energy for building',0,'3','3'),
 (10,0,1,4,0,'',0,4,'Gold','Premium currency',0,'10','10'),
 (11,0,1,5,0,'',0,1,'Exp','Commander experience',0,'11','11'),
 (13,0,1,6,0,'',0,1,'Stamina','Action power',0,'13','13'),
 (13001,999,1,10,1,'Use',300,1,'Speed-up 5 min','Cuts 5 minutes',1,'13001','13001'),
 (13002,999,1,11,1,'Use',3600,2,'Speed-up 1 h','Cuts 1 hour',1,'13002','13002'),
 (13003,999,1,12,1,'Use',43200,3,'Speed-up 12 h','Cuts 12 hours',1,'13003','13003'),
 (15001,999,1,20,1,'Use',86400,2,'Build team 1 day','A second build team for a day',1,'15001','15001'),
 (15002,999,1,21,1,'Use',604800,3,'Build team 7 days','A second build team for a week',1,'15002','15002'),
 (10001,999,1,30,3,'Gives {0} metal',10000,1,'Metal x10000','A metal pack',1,'10001','10001'),
 (10002,999,1,31,3,'Gives {0} crystal',10000,1,'Crystal x10000','A crystal pack',1,'10002','10002'),
 (10003,999,1,32,3,'Gives {0} energy',10000,1,'Energy x10000','An energy pack',1,'10003','10003'),
 (1001,999,3,40,0,'',0,1,'Armor blueprint','Makes armor',1,'1001','1001'),
 (1003,999,3,41,0,'',0,3,'Green alloy','A workshop material',1,'1003','1003'),
 (2001,999,3,42,0,'',0,3,'Green blueprint','Makes green alloy in the workshop',1,'2001','2001'),
 (10031,999,1,33,0,'',0,1,'Recruit time','Longer recruiting',0,'10031','10031'),
 (100101,999,2,50,0,'',0,1,'Guard shard','Guard ship parts',1,'100101','100101'),
 (100102,999,2,51,0,'',0,2,'Cruiser shard','Cruiser ship parts',1,'100102','100102'),
 (100103,999,2,52,0,'',0,3,'Carrier shard','Carrier ship parts',1,'100103','100103'),
 (14101,999,1,60,0,'',0,2,'Ship draw ticket','One draw of the ship lottery',1,'14101','14101'),
 (14102,999,1,61,0,'',0,3,'Senior draw ticket','One draw of the senior ship lottery',1,'14102','14102'),
 (16001,1,1,70,0,'',0,2,'Starter gift','Gold and speed-ups',0,'16001','16001'),
 (40006,1,1,71,0,'',0,3,'Supply gift','A paid gift pack',0,'40006','40006'),
 (14007,999,1,80,0,'',100,1,'Ship exp S','Gives a ship 100 exp',1,'14007','14007'),
 (14008,999,1,81,0,'',500,2,'Ship exp M','Gives a ship 500 exp',1,'14008','14008'),
 (14009,999,1,82,0,'',2000,3,'Ship exp L','Gives a ship 2000 exp',1,'14009','14009'),
 (18,0,1,7,0,'',0,2,'Honour','Earned by nation building and state service',0,'18','18'),
 (14005,999,1,83,0,'',0,2,'Identity chip','Changes the commander name and head',1,'14005','14005'),
 (11000,999,1,90,0,'',0,1,'Random move','Moves the base to a random cell nearby',1,'11000','11000'),
 (11001,999,1,91,0,'',0,2,'Sector move','Moves the base to a chosen cell',1,'11001','11001'),
 (11002,999,1,92,0,'',0,3,'Senior move','Moves the base to any cell',1,'11002','11002'),
 (12004,999,1,93,0,'',0,3,'Free move','Moves the base to any cell',1,'12004','12004'),
 (11003,999,1,94,0,'',0,1,'March speed-up','Halves a fleet''s way left',1,'11003','11003'),
 (11004,999,1,95,0,'',0,2,'Fast march','Halves a fleet''s way left',1,'11004','11004'),
 (12002,999,1,96,0,'',0,3,'Instant march','A fleet arrives at once',1,'12002','12002'),
 (11005,999,1,97,0,'',0,1,'Recall','Calls a fleet back',1,'11005','11005'),
 (11006,999,1,98,0,'',0,2,'Senior recall','Calls a fleet back',1,'11006','11006'),
 (12001,999,1,99,0,'',0,3,'Free recall','Calls a fleet back',1,'12001','12001'),
 (11007,999,1,100,0,'',0,2,'Shield 8 h','Protects the base for 8 hours',1,'11007','11007'),
 (11008,999,1,101,0,'',0,3,'Shield 24 h','Protects the base for 24 hours',1,'11008','11008'),
 (10051,999,1,102,0,'',0,3,'Harvest plan','Doubles a planet harvest',1,'10051','10051'),
 (10034,999,1,103,0,'',0,2,'War supply','Pays a base attack instead of stamina, one for 5',1,'10034','10034'),
 (14001,999,1,84,0,'',0,3,'Star broadcast','Sends a message to every commander',1,'14001','14001');
INSERT INTO cfg_item_price VALUES(13,10),(13001,5),(13002,50),(13003,500),(15001,100),(15002,500),(10001,20),(10002,20),(10003,20),(14007,10),(14008,50),(14009,200),(100103,50),(11000,50),(11001,200),(11002,500),(11003,20),(11004,50),(11005,20),(11006,50),(11007,100),(11008,250),(12001,100),(12002,100),(10051,100),(14001,20),(1001,30),(2001,20);
INSERT INTO cfg_lv_shop VALUES(1,0),(2,100),(3,300);
-- robots: resource robots (talent 1) ids below 2000 by command-centre level, research robots (talent 2) above
-- 2000 by tech-centre level; a kind's levels have consecutive ids; buff is 1/100 percent or seconds saved
INSERT INTO cfg_talent VALUES(1001,1,1,1000,1,100,3600,1800,10,1),(1002,1,2,2000,2,200,3600,1800,10,2),
 (2001,2,1,3600,1,100,3600,1800,6,1),(2002,2,2,7200,2,200,3600,1800,6,2);

-- equipment: id unique; 101/201/301 (model 0) are the weapon types' icons (DataEquip.GetEquipTypeIcon)
INSERT INTO cfg_equip VALUES(1,1,1,'Light armor','Plain armor',1,1,0,0,0,0,10,0,0,50,'1001|1','equip_1','equip_1'),
 (2,1,1,'Light armor','Plain armor',1,2,0,0,0,0,20,0,0,80,'1001|2,1|1000','equip_1','equip_1'),
 (3,1,2,'Heavy cannon','A stronger cannon',2,1,20,0,0,0,0,0,0,0,'1001|2','equip_1','equip_1'),
 (4,2,1,'Light missile','Plain missile',1,1,0,0,10,0,0,0,0,0,'','equip_1','equip_1'),
 (5,2,2,'Heavy missile','A stronger missile',2,1,0,0,20,0,0,0,0,0,'1001|2','equip_1','equip_1'),
 (101,1,0,'Cannon','Cannon weapons',1,1,0,0,0,0,0,0,0,0,'','equip_1','equip_1'),(201,2,0,'Missile','Missile weapons',1,1,0,0,0,0,0,0,0,0,'','equip_1','equip_1'),
 (301,3,0,'Laser','Laser weapons',1,1,0,0,0,0,0,0,0,0,'','equip_1','equip_1');
INSERT INTO cfg_equip_slot VALUES(1,1),(2,5),(3,10);

-- buildings of the starting city (pos = type for single ones, types 1-3 at type*100+1..8) at levels
-- 1 and 2 (resource fields to 3: their top level is rows-1); the costs are those of reaching a level
-- (the crystal store's level 2 costs more crystal and the energy store's a higher commander than a new account has)
INSERT INTO cfg_lv_building(building_level,building_type,need_metal,need_crystal,need_energy,need_time,"desc",desc2,building_exp,need_user_lv,need_main_lv,building_fight,auto_seq) VALUES
 (1,1,0,0,0,0,'Metal mine','Makes metal',0,1,1,10,1),(2,1,500,100,100,60,'Metal mine','Makes metal',10,1,1,20,1),(3,1,1000,200,200,120,'Metal mine','Makes metal',20,1,2,30,1),
 (1,2,0,0,0,0,'Crystal mine','Makes crystal',0,1,1,10,2),(2,2,100,500,100,60,'Crystal mine','Makes crystal',10,1,1,20,2),(3,2,200,1000,200,120,'Crystal mine','Makes crystal',20,1,2,30,2),
 (1,3,0,0,0,0,'Power plant','Makes energy',0,1,1,10,3),(2,3,100,100,500,60,'Power plant','Makes energy',10,1,1,20,3),(3,3,200,200,1000,120,'Power plant','Makes energy',20,1,2,30,3),
 (1,6,0,0,0,0,'Tech centre','Researches techs',0,1,1,10,6),(2,6,800,800,200,120,'Tech centre','Researches techs',20,1,1,20,6),
 (1,8,0,0,0,0,'Ship yard','Builds ships',0,1,1,10,8),(2,8,800,400,400,120,'Ship yard','Builds ships',20,1,1,20,8),
 (1,9,0,0,0,0,'Mine','Holds the meteorite',0,1,1,10,9),(2,9,500,500,500,120,'Mine','Holds the meteorite',20,1,1,20,9),
 (1,10,0,0,0,0,'Command centre','The heart of the base',0,1,0,50,10),(2,10,2000,2000,1000,300,'Command centre','The heart of the base',50,1,1,100,10),
 (1,21,0,0,0,0,'Robot factory','Makes robots',0,1,1,10,21),(2,21,600,300,300,90,'Robot factory','Makes robots',15,1,1,20,21),
 (1,22,0,0,0,0,'Robot factory','Makes robots',0,1,1,10,22),(2,22,600,300,300,90,'Robot factory','Makes robots',15,1,1,20,22),
 (1,23,0,0,0,0,'Robot factory','Makes robots',0,1,1,10,23),(2,23,600,300,300,90,'Robot factory','Makes robots',15,1,1,20,23),
 (1,28,0,0,0,0,'Workshop','Makes materials',0,1,1,10,28),(2,28,500,500,500,90,'Workshop','Makes materials',15,1,1,20,28),
 (1,31,0,0,0,0,'Metal store','Keeps metal safe',0,1,1,10,31),(2,31,400,200,200,60,'Metal store','Keeps metal safe',10,1,1,20,31),
 (1,32,0,0,0,0,'Crystal store','Keeps crystal safe',0,1,1,10,32),(2,32,200,60000,200,60,'Crystal store','Keeps crystal safe',10,1,1,20,32),
 (1,33,0,0,0,0,'Energy store','Keeps energy safe',0,1,1,10,33),(2,33,200,200,400,60,'Energy store','Keeps energy safe',10,2,1,20,33);
INSERT INTO cfg_building_unlock VALUES(6,6,1,1,0,0,0),(8,8,1,1,0,0,0),(9,9,1,1,0,0,0),(10,10,1,0,0,0,0),(21,21,1,1,0,0,0),(22,22,1,1,0,0,0),
 (23,23,1,1,0,0,0),(28,28,1,1,0,0,0),(31,31,1,1,0,0,0),(32,32,1,1,0,0,0),(33,33,1,1,0,0,0),
 (101,1,1,1,0,0,0),(102,1,1,1,0,0,0),(103,1,1,1,0,0,0),(104,1,1,1,0,0,0),(105,1,1,1,0,0,0),(106,1,1,1,0,0,0),(107,1,1,2,0,0,0),(108,1,1,1,0,0,0),
 (201,2,1,1,0,0,0),(202,2,1,1,0,0,0),(203,2,1,1,0,0,0),(204,2,1,1,0,0,0),(205,2,1,1,0,0,0),(206,2,1,1,0,0,0),(207,2,1,1,0,0,0),(208,2,1,1,0,0,0),
 (301,3,1,1,0,0,0),(302,3,1,1,0,0,0),(303,3,1,1,0,0,0),(304,3,1,1,0,0,0),(305,3,1,1,0,0,0),(306,3,1,1,0,0,0),(307,3,1,1,0,0,0),(308,3,1,1,0,0,0);
INSERT INTO cfg_lv_barr VALUES(1,10,100,60,1,0),(2,12,200,55,1,0);
INSERT INTO cfg_lv_gold_barr VALUES(1,50,10),(2,100,20);
INSERT INTO cfg_lv_barr_upgrade VALUES(1,1,3600,'2|1000',1),(2,2,7200,'2|2000',2);
-- stores: store_type 31/32/33 only, store_max and fight_mod above 0
INSERT INTO cfg_lv_store VALUES(1,31,1,20000),(2,31,2,40000),(1,32,1,20000),(2,32,2,40000),(1,33,1,20000),(2,33,2,40000);
-- mines: building_type 1..3, one row per (type, level)
INSERT INTO cfg_lv_res VALUES(1,0,0),(2,0,0),(3,0,0),(1,1,600),(1,2,800),(1,3,1000),(2,1,600),(2,2,800),(2,3,1000),(3,1,600),(3,2,800),(3,3,1000);

-- techs: blvneed "building type|level" (an int second part); ttype a TechType (multiple of 1000),
-- tid = ttype + tlv (TechInfo.GetNextLvTech); one research step takes needtime s, totalstep steps finish it
INSERT INTO cfg_tech VALUES(1001,1000,'Crystal output','6|1','',1,60,'1|500,2|300',1,'Crystal output up',5,1,1,0,1,'tech_1'),
 (1002,1000,'Crystal output','6|1','1001',2,120,'1|1000,2|500',2,'Crystal output up',10,1,1,0,1,'tech_1'),
 (13001,13000,'Armor','6|1','',1,60,'1001|10',1,'Ship armor up',5,2,1,0,2,'tech_2'),
 (14001,14000,'Hull','6|2','',1,60,'1|500',1,'Ship durability up',5,3,1,0,3,'tech_3'),
 (5001,5000,'Build boost','6|1','',1,60,'1|500',1,'Free build speed-up in the last 300 s',300,3,1,0,3,'tech_5000'),
 -- the client names 15001 (auto refill) and 19001 (ship yard tip)
 (15001,15000,'Auto refill','6|5','',1,600,'1|5000',1,'Fleets refill soldiers',1,3,1,0,3,'tech_3'),
 (19001,19000,'Fleet repair','6|5','',1,600,'2|5000',1,'Ship yard repairs the defence fleet',1,4,1,0,4,'tech_4'),
 (10001,10000,'Scouting','6|1','',1,60,'1|500',1,'Scouts enemy bases',1,4,1,0,4,'tech_4');
-- workshop tiers 3-6 (the picker's buttons) at workshop levels 1-4; product_need lists crystal, then metal
INSERT INTO cfg_work_shop VALUES(3,'2|1000,1|1000',600,1,3),(4,'2|2000,1|2000',1200,2,4),(5,'2|4000,1|4000',2400,3,5),(6,'2|8000,1|8000',4800,4,6);

-- shop goods (VIPGoodsType): 1 gift, 2 supply (crystal when buy_itemid 2, else free), 3 item for gold, 4 item
-- for an item (unique group_exchange), 5 paid gift (itemid = id + 40000, cfg_payment id + 20000); 2 and 3 need
-- shop_lv_max_buy 'n|n'
INSERT INTO cfg_vip_shop(id,itemid,name,type,"desc",gift_contents,count,place,reduce_buy_gold,max_gold,gold_inc,condition,refresh_rate,refresh_max_num,shop_lv_max_buy,buy_itemid,reduce_rate,reduce_buy_num,item_effect_time,shop_exp,"group",group_exchange) VALUES
 (1,13001,'Speed-up 5 min',3,'Cuts 5 minutes','',1,1,5,5,0,'','','','0|0',10,100,0,0,1,1,0),
 (2,10001,'Metal x10000',3,'A metal pack','',1,2,20,20,0,'','','','0|0',10,100,0,0,1,1,0),
 (3,16001,'Starter gift',1,'Gold and speed-ups','10|100,13001|5',1,0,50,100,0,'','','','',0,100,0,0,1,2,0),
 (4,13002,'Speed-up supply',2,'Five 1 h speed-ups','',5,3,1000,1000,0,'','','','0|0',2,100,0,0,1,3,0),
 (5,13001,'Free supply',2,'A 5 min speed-up','',1,4,0,0,0,'','','','0|0',0,100,0,0,0,3,0),
 (6,40006,'Supply gift',5,'Paid gift','10|300,13003|1',1,5,200,300,0,'','','','',0,100,0,0,0,4,0),
 (7,14101,'Ship draw ticket',3,'One ship draw','',1,6,10,10,0,'','','','0|0',10,100,0,0,1,1,0),
 (71,16001,'Resource robot gift',1,'Opens the resource robot','10|1',1,0,0,0,0,'shop_lv|3','','','',0,100,0,0,0,5,0),
 (73,16001,'Research robot gift',1,'Opens the research robot','10|1',1,0,0,0,0,'shop_lv|3','','','',0,100,0,0,0,5,0);
INSERT INTO cfg_mail VALUES(1,1,'Welcome','Welcome, commander','Welcome','Your base is ready.'),(2,2,'Battle report','A battle','Battle report','The battle is over.'),
 (101,1,'Welcome gift','A gift for a new commander','Welcome, commander','Your base is ready. Take this gift to start.'),
 (170,2,'Mail from {0}','{0}','Mail from {0}','{0}'),(171,2,'Scout report','Scouted {0}','Scout report',''),
 (172,2,'Scout failed','Target: {0}','Scout failed','Our scouts were driven off at {0}'),
 (200,2,'Attack won','Against {0}','Victory over {0}','You defeated {0}. The loot is on its way home.'),
 (350,2,'Pirates beaten','Against {0}','Victory over {0}','Your fleet beat {0}. The loot is on its way home.'),
 (360,2,'Attack failed','Against {0}','Defeat by {0}','Your fleet was beaten by {0} and turns home.');
INSERT INTO cfg_mail VALUES(220,2,'Raid beaten off','By {0}','Base defended','Our fleets drove off {0}.'),
 (230,2,'Base raided','By {0}','Our base fell','{0} beat our fleets, robbed the stores and blew the base away.'),
 (240,2,'Group attack won','Against {0}','Victory at {0}','The group battle took {0} for our faction.'),
 (250,2,'Group attack failed','Against {0}','Defeat at {0}','{0} held against the group battle; the fleets turn home.'),
 (260,2,'Group defence won','Against {0}','Defence held','Our side held against the battle of {0}.'),
 (270,2,'Group defence failed','Against {0}','Defence lost','The battle of {0} took the planet.');

-- missions (main, state, daily); the guide's missions 11-13 come first (show_seq below 1, not 0: icons with
-- mission_id 0 unlock when a mission of show_seq 0 is claimed). mission_finish names what advances one (the
-- stand-in server's HandlersMissions): 'type|level' buildings of a type at a level, 'request|n' n successes of a request;
-- a world task's is a plain count (WorldMission reads it so), of the request the server names for its tid
INSERT INTO cfg_mission VALUES(1,'Upgrade a metal mine','Raise a metal mine to level 2','1|1000,10|10','','1|2',0,1,0,0,'2|2,1|101',1,0,1,13),
 (2,'Upgrade the command centre','Raise the command centre to level 2','2|1000,10|20','','10|2',0,2,0,0,'2|7,1|10',1,0,1,1),
 (3,'Collect tax','Collect tax at the command centre once','3|1000,2001|1','','gainTax|1',1,3,0,0,'2|6,1|10',2,0,1,0),
 (11,'Rescue the drifting ship','Tow in the damaged ship near the base','1|1000','2|3,15|1','rescueMissionShip|1',0,-3,0,0,'15|1',1,0,1,0),
 (12,'Drive off the raiders','Fight the raiders over the base','1|1000,10|10','2|4,21|1','doMissionBattle|1',0,-2,0,0,'21|1',1,0,1,11),
 (13,'Look out into space','Go from the base to the space around it','2|1000','2|5,14|1','switchToCityOrWorld|1',0,-1,0,0,'14|1',1,0,1,12),
 -- the land by the mines (_BlockUnlock's mission 30): its frame turns clickable while this is the main mission
 (30,'Clear the meteorite','Tap the glowing frame to clear the land by the mines','1|2000','','missionUnlockSomeLand|1',0,3,0,0,'2|8,24|4',1,0,1,2),
 -- then a research, guided to the tech centre's list (the research step marks Crystal output's button)
 (31,'Research a tech','Start researching Crystal output at the tech centre','2|1000','','produceTech|1',0,4,0,0,'2|9,1|6,4|6|1,3|1001',1,0,1,30),
 -- a world task (show_group 1): the world map's tracker button shows it; tapping it opens the world boss
 (20120,'Beat the pirate fleet','Attack the pirate fleet once','10|50','','1',1,20,0,1,'',3,0,1,0),
 (20130,'Move out','Move the base to a new sector','10|50','','1',1,21,0,1,'',3,0,1,20120),
 -- tid_need -1: no mission opens it; the stand-in server gives it to a new account in a world at map step 90 (the free move's)
 (20230,'Move to the centre','Move the base to the centre area','10|50','','1',1,22,0,1,'',3,0,1,-1);
INSERT INTO cfg_state_mission VALUES(1,1,1,'Collect tax',1,'gainTax|1','1|1000','10|10',1,'',10,'1|10'),(2,1,2,'Upgrade a building',1,'doBuildingLvUp|1','2|1000','10|10',1,'',10,'1|101');
INSERT INTO cfg_ship_preunlock_mission VALUES(0,50,10000102,1,'100102|5'),(50,100,10000102,2,'100102|10');
INSERT INTO cfg_daily_mission VALUES(1,1,'Collect tax','gainTax|1','Collect tax once'),(2,1,'Upgrade a building','doBuildingLvUp|1','Upgrade any building');
INSERT INTO cfg_daily_star VALUES(1,20,'10|10','1'),(2,50,'10|20','1,2');
INSERT INTO cfg_npc_castle_name VALUES('Terra','North','Outpost',100,100,1,1),('Terra','South','Fort',90,80,1,2),('Vega','Rim','Citadel',50,50,5,1),('Vega','Rim','Bastion',80,60,5,2),
 ('Deneb','West','Outpost',50,50,0,1),('Vega','Orion','Outpost',3,96,5,1),('Altair','Cygnus','Fort',4,3,6,2),('Sol','Core','Capital',50,50,12,5);
-- an area name for every world_pos 0..24 (GetAreaName throws on a missing one); pos_x/pos_y are inside the area
INSERT INTO cfg_npc_castle_name VALUES('Castle 2','Sector 2','Outpost',50,50,2,1),('Castle 3','Sector 3','Outpost',50,50,3,1),('Castle 4','Sector 4','Outpost',50,50,4,1),('Castle 7','Sector 7','Outpost',50,50,7,1),('Castle 8','Sector 8','Outpost',50,50,8,1),('Castle 9','Sector 9','Outpost',50,50,9,1),('Castle 10','Sector 10','Outpost',50,50,10,1),('Castle 11','Sector 11','Outpost',50,50,11,1),('Castle 13','Sector 13','Outpost',50,50,13,1),('Castle 14','Sector 14','Outpost',50,50,14,1),('Castle 15','Sector 15','Outpost',50,50,15,1),('Castle 16','Sector 16','Outpost',50,50,16,1),('Castle 17','Sector 17','Outpost',50,50,17,1),('Castle 18','Sector 18','Outpost',50,50,18,1),('Castle 19','Sector 19','Outpost',50,50,19,1),('Castle 20','Sector 20','Outpost',50,50,20,1),('Castle 21','Sector 21','Outpost',50,50,21,1),('Castle 22','Sector 22','Outpost',50,50,22,1),('Castle 23','Sector 23','Outpost',50,50,23,1),('Castle 24','Sector 24','Outpost',50,50,24,1);
-- icon_open: ids 1..N with no gap (IconTag names); all open at commander level 1 but the task button (level 5, or when
-- mission 11, the rescue, is claimed) and the world's battle guide (level 2); area 4 = main menu; 33 = the world fleet strip (_QuickButtonFleetAction)
INSERT INTO cfg_icon_open VALUES(1,'IconCrysal',1,1,0),(2,'IconMetal',1,1,0),(3,'IconEnergy',1,1,0),(4,'IconSoldier',1,1,0),
 (5,'QuickSoldier',1,1,0),(6,'QuickTech',1,1,0),(7,'QuickBuild',1,1,0),(8,'QuickMaterial',1,1,0),
 (9,'QuickActivity',1,1,0),(10,'QuickRebel',1,1,0),(11,'QuickPirate',1,1,0),(12,'QuickBattle',1,1,0),
 (13,'QuickMeteor',1,1,0),(14,'QuickWorldGuide',1,1,0),(15,'ButtonActivity',1,1,0),(16,'MenuChat',4,1,0),
 (17,'ButtonBase',4,1,0),(18,'ButtonFleet',4,1,0),(19,'ButtonTask',4,5,11),(20,'ButtonMail',4,1,0),
 (21,'ButtonBag',4,1,0),(22,'ButtonSetting',4,1,0),(23,'ButtonRank',4,1,0),(24,'ButtonState',4,1,0),
 (25,'QuickResource',1,1,0),(26,'QuickCityMain',1,1,0),(27,'QuickWorldMain',1,1,0),(28,'ButtonSpace',4,1,0),
 (29,'Unused29',1,1,0),(30,'Unused30',1,1,0),(31,'ButtonRebel',4,1,0),(32,'WorldBattleGuide',1,2,0),(33,'QuickFleetAction',1,1,0);
INSERT INTO cfg_item_way(itemid,way1,way1_param,way1_limit,way1_icon) VALUES(13001,'shop','1','','icon_shop'),(100101,'stage','2','','icon_stage');
INSERT INTO cfg_item_way(itemid,way3,way2_limit,way3_limit) VALUES(1001,'Pirates Lv.1','0|0','0|0');
INSERT INTO cfg_item_way(itemid,way2,way3,way1_limit,way2_limit,way4_limit) VALUES(2001,'Planets','Pirates Lv.1','0|0','0|0','0|0');
INSERT INTO cfg_ship_display VALUES(1,10,1,'10000101,10000102',14101,100,900,1,0,0,2,0,'Ship draw','Ships','FFFFFF',''),
 (2,20,2,'10000102,10000103',14102,300,2700,1,0,0,0,0,'Senior ship draw','Ships','FFFFFF','A sure ship in {0} draws');
INSERT INTO cfg_dialogue VALUES(1,1,1,'','Guide','Welcome, commander.'),(2,1,1,'','Guide','Tap the glowing metal mine and raise it to level 2.'),
 (3,2,2,'','Guide','Welcome, commander. A damaged ship drifts near the base. Tap it to tow it in.'),
 (4,1,1,'','Guide','Raiders are closing on the base! Tap their ships to fight them off.'),
 (5,3,2,'','Guide','The base is safe. Tap the space button to look out into space.'),
 (6,1,1,'','Guide','Tap the command centre to collect tax.'),
 (7,1,1,'','Guide','The mine is up. Now raise the command centre to level 2.'),
 (8,1,1,'','Guide','A meteorite blocks the land by the mines. Tap its glowing frame to clear it.'),
 (9,1,1,'','Guide','The land is clear. Tap the tech centre and start researching Crystal output.'),
 (1100,1,1,'','Guide','Planets can be won in battle.'),(1101,1,1,'','Guide','Commanders of a state attack together.'),
 (1102,1,1,'','Guide','A won planet yields blueprints and materials.'),(1103,1,1,'','Guide','Watch how a space battle goes.');

-- activities, month card, tech clone, payment, rights, world resources, help
INSERT INTO cfg_act VALUES(2019,1,'Daily tasks','Finish tasks for rewards',0),(2003,2,'Seven days','Daily goals',0),
 (2006,3,'Double gold','Gold bought during the event comes doubled',0),(2014,4,'Workshop speed-up','Materials take half the time',0),
 (2012,5,'Battle speed-up','Battles take half the time',0);
INSERT INTO cfg_act_2003 VALUES(1,'Log in',1,1,'Day 1',1,1,1,'','10|50',1);
-- act_2019: mission_group 1 counts building upgrades, 2 taxes collected, 3 shop goods bought; mission_finish how many; one of reward_0..2 dealt
INSERT INTO cfg_act_2019 VALUES(1,'Upgrade a building',1,'1','11|150,10|10','11|150,10|20','11|150,10|30'),
 (2,'Collect tax once',2,'1','11|3100,1|1000','11|3100,2|1000','11|3100,3|1000'),
 (3,'Buy in the shop',3,'1','11|150,10|10','11|150,10|10','11|150,10|10');
INSERT INTO cfg_month_privilege VALUES(1,'Month card',10);
INSERT INTO cfg_ship_tech_clone VALUES('1',1,10000101,'Cannon upgrade','200,1,1,1','More cannon damage',0,5,0,0,0,0,0,0),('2',1,10000101,'Cannon upgrade','100,1,1','More cannon damage',1,10,0,0,0,0,0,0);
-- payment: price 'rmb,dollar' (PayCurrency order; the rmb price an int); gold packs 20091-20096 (rmb) and
-- 20077-20081 (dollar), the month card 20071, a shop gift 20000 + cfg_vip_shop id
INSERT INTO cfg_payment VALUES(20091,'Gold x60','6,0.99','60 gold',1),(20092,'Gold x300','30,4.99','300 gold',2),
 (20093,'Gold x680','68,9.99','680 gold',2),(20094,'Gold x1280','128,19.99','1280 gold',3),(20095,'Gold x3280','328,49.99','3280 gold',3),
 (20096,'Gold x6480','648,99.99','6480 gold',4),(20077,'Gold x60','6,0.99','60 gold',1),(20078,'Gold x300','30,4.99','300 gold',2),
 (20079,'Gold x680','68,9.99','680 gold',2),(20080,'Gold x1280','128,19.99','1280 gold',3),(20081,'Gold x3280','328,49.99','3280 gold',3),
 (20071,'Month card','30,4.99','Daily gold for 30 days',3),(20006,'Supply gift','12,1.99','Gold and a speed-up',3);
INSERT INTO cfg_chief_rights VALUES(1,0,1,1,1,1,'Appoint'),(3,0,1,1,1,1,'Free rebuild'),(4,0,10,8,6,4,'Base buff'),(2,0,1,1,0,0,'Online notice'),(5,0,3,2,1,1,'Rebuilds');
INSERT INTO cfg_user_map_res VALUES(1,502,1,3600,'1|5000','3|500',1,1,'Metal field',0,'A field of metal',0),(2,503,1,10,'2|5000','3|500',1,1,'Crystal field',0,'A field of crystal',0);
INSERT INTO cfg_world_mission_detail VALUES(1,'Hunt pirates','Defeat the wanted pirate','Reward on defeat');
INSERT INTO cfg_help VALUES(1,'Buildings','Tap a building to upgrade it.'),(2,'Ships','Ships are built in the ship yard.'),
 (3,'Command centre','Its level caps the other buildings.'),(4,'Research lab','Research techs here.'),(5,'Workshop','Makes materials.'),(6,'Ship yard','Builds and levels ships.'),(7,'Warehouse','Keeps resources safe.'),(8,'Mines','Produce metal, crystal and energy.'),(9,'War room','Plans battles.'),(10,'Rebels','Defeat rebel stages for rewards.'),(11,'Space trader','Trades goods.'),(12,'Planets','Take planets on the world map.'),(13,'Pirates','Hunt pirates for loot.'),(14,'Star map','Move between galaxies.'),(15,'Fallen resources','Collect fallen resources.'),(16,'Navigator','Guides your fleets.'),(17,'Airship','The command airship.'),(18,'Equipment','Equip ships with parts.'),(19,'Nation building','Build for {0} each day: the nation gains exp, you gain honour.'),(20,'Officials','The officials of {0} are appointed each week by power.'),(21,'Honour ranks','Weekly ranks of raids, battles and builds.'),(22,'Military rank','Spend honour to rise in rank.'),(23,'Missions','Finish missions for rewards.'),(24,'Bag','Your items.'),(25,'Mail','Your mail.'),(26,'Leaderboards','Commanders ranked by power.'),(27,'Robot factory','Builds robots.'),(28,'Recharge','Buy gold.');
