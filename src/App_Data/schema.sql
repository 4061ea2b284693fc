-- The blog's database: the 14 tables with the columns the services read and write, and the data
-- a new site starts with. site.sh creates App_Data/blog.db from this file when it is missing.
-- Yes/No columns are declared YESNO (1 = True, 0 = False).
CREATE TABLE Config (
  SiteUrl TEXT, SiteName TEXT, SiteDesc TEXT, SiteTitle TEXT, CopyRight TEXT, KeyWords TEXT,
  Description TEXT, SiteMaster TEXT, Theme TEXT, ThemeName TEXT, Style TEXT, IcpCode TEXT,
  AboutName TEXT, AboutContent TEXT, MesName TEXT, MesContent TEXT
);
CREATE TABLE UserInfo (
  UserID INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, UserPassWord TEXT, NickName TEXT,
  LoginCount INTEGER DEFAULT 0,
  LoginTime1 DATETIME DEFAULT (datetime('now','localtime')),
  LoginTime2 DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Category (
  CateID INTEGER PRIMARY KEY AUTOINCREMENT, CateName TEXT, OtherUrl TEXT, OrderID INTEGER DEFAULT 0
);
CREATE TABLE Article (
  ArtID INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Content TEXT, Author TEXT, Tags TEXT,
  CateID INTEGER, OtherUrl TEXT, Click INTEGER DEFAULT 0,
  AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Comment (
  ComID INTEGER PRIMARY KEY AUTOINCREMENT, ArtID INTEGER, NickName TEXT, Email TEXT, SiteUrl TEXT,
  QQ TEXT, Content TEXT, AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE ComReply (
  RepID INTEGER PRIMARY KEY AUTOINCREMENT, ComID INTEGER, Content TEXT,
  AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Message (
  MesID INTEGER PRIMARY KEY AUTOINCREMENT, NickName TEXT, Email TEXT, SiteUrl TEXT, QQ TEXT,
  Content TEXT, AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE MesReply (
  RepID INTEGER PRIMARY KEY AUTOINCREMENT, MesID INTEGER, Content TEXT,
  AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Links (
  LinkID INTEGER PRIMARY KEY AUTOINCREMENT, SiteName TEXT, SiteUrl TEXT, LogoUrl TEXT
);
CREATE TABLE Music (
  MusicID INTEGER PRIMARY KEY AUTOINCREMENT, MusicName TEXT, MusicUrl TEXT, Artist TEXT,
  Lyric TEXT, OtherUrl TEXT
);
CREATE TABLE WebMenu (
  MenuID INTEGER PRIMARY KEY AUTOINCREMENT, MenuName TEXT, MenuUrl TEXT, OrderID INTEGER DEFAULT 0,
  IsBlank YESNO DEFAULT 0, IsStation YESNO DEFAULT 1, IsShow YESNO DEFAULT 1
);
CREATE TABLE Album (
  AlbumID INTEGER PRIMARY KEY AUTOINCREMENT, AlbumName TEXT, AlbumPassWord TEXT, AlbumDesc TEXT,
  HeadPic TEXT, IsShow YESNO DEFAULT 1, AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Photos (
  PhoID INTEGER PRIMARY KEY AUTOINCREMENT, PhoName TEXT, PhoUrl TEXT, AlbumID INTEGER,
  AddTime DATETIME DEFAULT (datetime('now','localtime'))
);
CREATE TABLE Tags (
  TagID INTEGER PRIMARY KEY AUTOINCREMENT, TagName TEXT
);

INSERT INTO Config VALUES ('http://127.0.0.1:8080/', '我的博客', '记录生活与技术', '我的博客 - 首页',
  'Copyright 我的博客', '博客,技术,生活', '一个个人博客', 'admin@localhost', 'default', '默认主题',
  'default', '', '关于', '这里是关于本站的介绍。', '留言', '欢迎给我留言。');
-- admin / admin (MD5.HashString("admin"))
INSERT INTO UserInfo (UserName, UserPassWord, NickName) VALUES ('admin', '21232f297a57a5a743894a0e4a801fc3', '站长');
INSERT INTO Album (AlbumName, AlbumPassWord, AlbumDesc, HeadPic, IsShow) VALUES ('贴图相册', '', '文章贴图', 'noimage.jpg', 1);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('首页', '/', 1);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('文章', '/article', 2);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('相册', '/photos', 3);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('音乐', '/music', 4);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('留言', '/book', 5);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('标签', '/tags', 6);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('存档', '/archive', 7);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('链接', '/links', 8);
INSERT INTO WebMenu (MenuName, MenuUrl, OrderID) VALUES ('关于', '/about', 9);
