-- The game's database, bugtong.db: profiles, each level's score rows and each level's riddles.
-- The player creates bugtong.db from this file on first start.
CREATE TABLE player_profile (profile_id INTEGER PRIMARY KEY, profile_name TEXT, profile_total_points INTEGER, profile_remain_points INTEGER, profile_status TEXT);
CREATE TABLE level1_score (score1_id INTEGER PRIMARY KEY, profile_id INTEGER, bugtong1_id INTEGER, score1_time INTEGER, score1_status TEXT);
CREATE TABLE level2_score (score2_id INTEGER PRIMARY KEY, profile_id INTEGER, bugtong2_id INTEGER, score2_time INTEGER, score2_status TEXT);
CREATE TABLE level3_score (score3_id INTEGER PRIMARY KEY, profile_id INTEGER, bugtong3_id INTEGER, score3_time INTEGER, score3_status TEXT);
CREATE TABLE level4_score (score4_id INTEGER PRIMARY KEY, profile_id INTEGER, bugtong4_id INTEGER, score4_time INTEGER, score4_status TEXT);
CREATE TABLE level5_score (score5_id INTEGER PRIMARY KEY, profile_id INTEGER, bugtong5_id INTEGER, score5_time INTEGER, score5_status TEXT);
CREATE TABLE level1_bugtong (bugtong1_id INTEGER PRIMARY KEY, bugtong1_text TEXT, bugtong1_answer TEXT);
CREATE TABLE level2_bugtong (bugtong2_id INTEGER PRIMARY KEY, bugtong2_text TEXT, bugtong2_answer TEXT);
CREATE TABLE level3_bugtong (bugtong3_id INTEGER PRIMARY KEY, bugtong3_text TEXT, bugtong3_answer TEXT);
CREATE TABLE level4_bugtong (bugtong4_id INTEGER PRIMARY KEY, bugtong4_text TEXT, bugtong4_answer TEXT);
CREATE TABLE level5_bugtong (bugtong5_id INTEGER PRIMARY KEY, bugtong5_text TEXT, bugtong5_answer TEXT);
