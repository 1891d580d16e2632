-- The app's bundled database (Assets/tzmpo_t.rar), as SQL text. The build turns it into the
-- SQLite file with Debian's sqlite3. Sample content only: two books, two extras, a few texts.
BEGIN;
CREATE TABLE Book (BookID INTEGER PRIMARY KEY, BookName TEXT, BookIntro TEXT);
CREATE TABLE Chapter (BookID INTEGER, ChapterID INTEGER, ChapterName TEXT, ShortChapterName TEXT, PRIMARY KEY (BookID, ChapterID));
-- exactly these five columns, in this order: a search copies SELECT * into Hadith_S
CREATE TABLE Hadith (BookID INTEGER, ChapterID INTEGER, HadithID INTEGER, HadithText TEXT, FavoriteID INTEGER PRIMARY KEY);
CREATE TABLE Extra (ExtraID INTEGER PRIMARY KEY, ExtraName TEXT, ExtraIntro TEXT);
CREATE TABLE ExtraChapter (ExtraID INTEGER, ExtraChapterID INTEGER, ExtraChapterName TEXT);
CREATE TABLE ExtraContent (ContentID INTEGER, ExtraID INTEGER, ExtraChapterID INTEGER, ArabicText TEXT, EnglishText TEXT, Meaning TEXT, FavoriteID INTEGER);
CREATE TABLE ExtraSubChapter (ExtraID INTEGER, ExtraChapterID INTEGER, ExtraContentID INTEGER, ExtraSubChapterText TEXT);
CREATE TABLE Favorite (FavoriteID INTEGER, Type INTEGER);
CREATE TABLE Pinned (PinID INTEGER, Type INTEGER, ChapterPosition INTEGER, PinPosition INTEGER);
CREATE TABLE Settings (ID INTEGER PRIMARY KEY, Value NUMERIC);
CREATE TABLE PraySettings (ID INTEGER PRIMARY KEY, Value NUMERIC);
CREATE TABLE Prayer (ID INTEGER, MethodID INTEGER, Description TEXT, Value NUMERIC);
CREATE TABLE StaticMethodMap (MethodID INTEGER PRIMARY KEY, IsStatic INTEGER);
CREATE TABLE StaticMethod (MethodID INTEGER, Country TEXT, Place TEXT, MMDD TEXT, Fajir TEXT, Sunrise TEXT, Duhr TEXT, Asr TEXT, Asr_S TEXT, Magrib TEXT, Isha TEXT, Isha_S TEXT);
CREATE TABLE QuranBookmark (ParaID INTEGER, SurahID INTEGER, AyahID INTEGER, AyahIdArabic TEXT, SurahNameEnglish TEXT, SurahNameArabic TEXT, ParaNameEnglish TEXT, ParaNameArabic TEXT, GlobalAyahID INTEGER, InParaAyahID INTEGER, BookMark INTEGER DEFAULT 0);

-- Settings: one row per BookID (search this book), then the app's own keys
INSERT INTO Settings (ID, Value) VALUES (1,1),(2,1),
 (12,7),(15,1),(16,1),(17,0),(18,0),(19,0),(20,0),(21,0),(22,0),(23,'0'),(24,'0'),(25,0);
-- PraySettings: 99999999 marks a place not yet set
INSERT INTO PraySettings (ID, Value) VALUES (22,99999999),(23,99999999),(24,0),(25,0),(51,0),(52,''),(57,0),
 (58,'XXXX'),(59,'XXXX'),(60,'#########'),(61,'#########'),(62,'#########'),(63,'#########'),(64,'#########'),(65,''),(66,'');
INSERT INTO Prayer (ID, MethodID, Description, Value) VALUES
(1,0,'University of Islamic Sciences, Karachi',0),
(1,1,'Islamic Society of North America (ISNA)',0),
(1,2,'Muslim World League',1),
(1,3,'Umm al-Qura University, Makkah',0),
(1,4,'Moonsighting Committee Worldwide',0),
(1,5,'Algeria',0),
(1,6,'Asia',0),
(1,7,'Austria',0),
(1,8,'Belgium',0),
(1,9,'Canada',0),
(1,10,'Czech Republic',0),
(1,11,'Egyptian General Authority of Survey',0),
(1,12,'France (Orleans)',0),
(1,13,'France (UOIF)',0),
(1,14,'Germany',0),
(1,15,'Indonesia',0),
(1,16,'Iraq (Sunni)',0),
(1,17,'Shia Ithna Ashari (Jafari)',0),
(1,18,'Jordan',0),
(1,19,'Kazakhstan',0),
(1,20,'Kuwait',0),
(1,21,'Libya',0),
(1,22,'Luxembourg',0),
(1,23,'Malaysia',0),
(1,24,'Malaysia (JAKIM)',0),
(1,25,'Maldives',0),
(1,26,'Morocco',0),
(1,27,'Oman',0),
(1,28,'Muscat',0),
(1,29,'Palestine',0),
(1,30,'Israel',0),
(1,31,'Qatar',0),
(1,32,'Russia',0),
(1,33,'Singapore (MUIS)',0),
(1,34,'Sudan',0),
(1,35,'Switzerland',0),
(1,36,'Syria',0),
(1,37,'Tajikistan',0),
(1,38,'Tunisia',0),
(1,39,'Turkey',0),
(1,40,'UAE (Dubai)',0),
(1,41,'UAE',0),
(1,42,'United Kingdom',0),
(1,43,'Custom',0),
(2,0,'Standard (Shafi''i, Maliki, Hanbali)',1),
(2,1,'Hanafi',0),
(3,0,'None',0),
(3,1,'Middle of the night',0),
(3,2,'One-seventh of the night',0),
(3,3,'Angle-based',1),
(4,0,'Fajr',0),
(4,1,'Dhuhr',0),
(4,2,'Asr',0),
(4,3,'Maghrib',0),
(4,4,'Isha',0),
(5,0,'Fajr',1),
(5,1,'Sunrise',1),
(5,2,'Ishraq',1),
(5,3,'Mid Day',1),
(5,4,'Dhuhr',1),
(5,5,'Asr',1),
(5,6,'Sunset',1),
(5,7,'Maghrib',1),
(5,8,'Awwabin',1),
(5,9,'Isha',1),
(5,10,'Tahajjud',1),
(6,0,'Default sound',1),
(7,0,'24 hour',0),
(7,1,'12 hour',1),
(7,2,'12 hour (no suffix)',0),
(7,3,'Decimal hours',0),
(8,0,'Sunrise duration (minutes)',20),
(9,0,'Awwabin duration (minutes)',15),
(10,0,'Maghrib duration (minutes)',0),
(11,0,'Default sound',1),
(14,0,'Prayer times',1),
(15,0,'Auto',1),
(15,1,'-1 hour',0),
(15,2,'No change',0),
(15,3,'+1 hour',0),
(55,0,'Next alarm','0'),
(56,0,'Half of the night',0),
(56,1,'Last third of the night',1);
INSERT INTO StaticMethodMap (MethodID, IsStatic) VALUES (0,0),(1,0),(2,0),(3,0),(4,1),(5,0),(6,0),(7,0),(8,0),(9,0),(10,0),(11,0),(12,0),(13,0),(14,0),(15,0),(16,0),(17,0),(18,0),(19,0),(20,0),(21,0),(22,0),(23,0),(24,0),(25,0),(26,0),(27,0),(28,0),(29,0),(30,0),(31,0),(32,0),(33,0),(34,0),(35,0),(36,0),(37,0),(38,0),(39,0),(40,0),(41,0),(42,0),(43,0);

-- Sample content
INSERT INTO Book (BookID, BookName, BookIntro) VALUES
 (1,'Sample Book of Prayer','<b>Sample Book of Prayer</b><br/>Short sample narrations about prayer and its times.'),
 (2,'Sample Book of Manners','<b>Sample Book of Manners</b><br/>Short sample narrations about good conduct.');
INSERT INTO Chapter (BookID, ChapterID, ChapterName, ShortChapterName) VALUES
 (1,1,'Chapter on the times of prayer','Times of prayer'),
 (1,2,'Chapter on praying in congregation','Congregation'),
 (2,1,'Chapter on kindness','Kindness'),
 (2,2,'Chapter on truthfulness','Truthfulness');
INSERT INTO Hadith (BookID, ChapterID, HadithID, HadithText, FavoriteID) VALUES
 (1,1,1,'It was narrated that the best of deeds is the prayer offered at its proper time, then kindness to parents, then striving in the way of God. This sample text stands in for a narration of the book.',101),
 (1,1,2,'It was narrated that the time of the noon prayer begins when the sun passes its height, and lasts until the shadow of a thing equals its length. This sample text stands in for a narration.',102),
 (1,2,3,'It was narrated that prayer in congregation is better than prayer alone by twenty-seven degrees. This sample text stands in for a narration of the book about gathering together.',103),
 (2,1,1,'It was narrated that God is kind and loves kindness in all matters, and gives for kindness what He does not give for harshness. This sample text stands in for a narration of the book.',201),
 (2,2,2,'It was narrated that truthfulness leads to righteousness and righteousness leads to Paradise, and a person keeps telling the truth until written as truthful. A sample text.',202);
INSERT INTO Extra (ExtraID, ExtraName, ExtraIntro) VALUES
 (1,'Sample Supplications','<b>Sample Supplications</b><br/>Short supplications for the day.'),
 (28,'Sample Remembrance','<b>Sample Remembrance</b><br/>Words of remembrance after prayer, each under its own heading.');
INSERT INTO ExtraChapter (ExtraID, ExtraChapterID, ExtraChapterName) VALUES
 (1,1,'Morning'),(1,2,'Evening'),(28,1,'After prayer');
INSERT INTO ExtraContent (ContentID, ExtraID, ExtraChapterID, ArabicText, EnglishText, Meaning, FavoriteID) VALUES
 (1,1,1,'بسم الله','Bismillah','In the name of God.',301),
 (2,1,1,'الحمد لله','Alhamdulillah','All praise is for God.',302),
 (3,1,2,'الله أكبر','Allahu akbar','God is the greatest.',303),
 (4,28,1,'سبحان الله','Subhanallah','Glory be to God.',304),
 (5,28,1,'أستغفر الله','Astaghfirullah','I seek the forgiveness of God.',305);
INSERT INTO ExtraSubChapter (ExtraID, ExtraChapterID, ExtraContentID, ExtraSubChapterText) VALUES
 (1,1,1,'On waking'),(28,1,4,'Glorification'),(28,1,5,'Seeking forgiveness');
INSERT INTO QuranBookmark (ParaID, SurahID, AyahID, AyahIdArabic, SurahNameEnglish, SurahNameArabic, ParaNameEnglish, ParaNameArabic, GlobalAyahID, InParaAyahID, BookMark) VALUES
 (1,1,1,'١','Al-Fatihah','الفاتحة','Alif Lam Meem','الم',1,1,0),
 (1,1,2,'٢','Al-Fatihah','الفاتحة','Alif Lam Meem','الم',2,2,0),
 (1,1,3,'٣','Al-Fatihah','الفاتحة','Alif Lam Meem','الم',3,3,0),
 (1,2,1,'١','Al-Baqarah','البقرة','Alif Lam Meem','الم',8,4,0),
 (1,2,2,'٢','Al-Baqarah','البقرة','Alif Lam Meem','الم',9,5,0),
 (2,2,142,'١٤٢','Al-Baqarah','البقرة','Sayaqool','سيقول',149,1,0),
 (2,2,143,'١٤٣','Al-Baqarah','البقرة','Sayaqool','سيقول',150,2,0);
COMMIT;
