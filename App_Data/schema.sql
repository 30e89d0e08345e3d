create table Users (UserID integer primary key, Email text, NickName text, HomepageAddress text unique, Photo text);
create table UserWebURL (ID integer primary key, UserId integer, WebURL text);
create table Project (ProjectID integer primary key, UserID integer, ProjectName text);
create table ProjectBack (BackID integer primary key, ProjectID integer, UserID integer, Status text);
create table Subscribe (SubscribeID integer primary key, ProjectID integer, Email text);
create table ProjectUpdate (ProjectUpdateID integer primary key, ProjectID integer, Content text);
create table ProjectComment (CommentID integer primary key, ProjectID integer, Content text);
create table Active (ActiveID integer primary key, UserID integer, ActiveTypeId integer, ProjectID integer, UpdateId integer, CommentId integer);
create table ProjectNoticeInfo (NoticeID integer primary key, UserID integer, ProjectUpdateID integer, Status text);
