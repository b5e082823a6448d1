-- The site's database (T-SQL), applied when the database is new.
create table adminin (
  id int identity(1,1) primary key,
  name nvarchar(50) not null,
  pwd nvarchar(50) not null,
  typ nvarchar(20) not null default '普通管理员',
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table CategoryProducts (
  id int identity(1,1) primary key,
  title nvarchar(200),
  name nvarchar(50),
  Introduction ntext,
  sort int default 0,
  keyword nvarchar(200),
  Descrip nvarchar(500),
  Modif nvarchar(50),
  M_time datetime,
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table ProductDetails (
  id int identity(1,1) primary key,
  c_id int,
  title nvarchar(200),
  imgurl nvarchar(200),
  bus_name nvarchar(100),
  rp nvarchar(50),
  price nvarchar(50),
  links nvarchar(500),
  content ntext,
  Publisher nvarchar(50),
  sort int default 0,
  Sales int default 0,
  T bit not null default 0,
  type nvarchar(50) default '',
  date datetime default getdate(),
  showk bit not null default 1,
  times int default 0,
  Modif nvarchar(50),
  M_time datetime,
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table News (
  id int identity(1,1) primary key,
  c_id int,
  title nvarchar(200),
  keyword nvarchar(200),
  Content ntext,
  Publisher nvarchar(50),
  type nvarchar(50),
  Addtime datetime default getdate(),
  outtime datetime default getdate(),
  del bit not null default 0
);
create table Advertis (
  id int identity(1,1) primary key,
  c_id int,
  type nvarchar(50),
  title nvarchar(200),
  imgurl nvarchar(200),
  links nvarchar(500),
  Modif nvarchar(50),
  M_time datetime,
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table Links (
  id int identity(1,1) primary key,
  title nvarchar(200),
  imgurl nvarchar(200),
  link nvarchar(500),
  showk bit not null default 1,
  typ nvarchar(50) default '友情链接',
  linkname nvarchar(200),
  type nvarchar(50),
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table Share (
  id int identity(1,1) primary key,
  title nvarchar(200),
  typ nvarchar(50),
  content ntext,
  ShIp nvarchar(50),
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table imgManagement (
  id int identity(1,1) primary key,
  title nvarchar(200),
  imgurl nvarchar(200),
  alt nvarchar(200),
  Addtime datetime default getdate(),
  del bit not null default 0
);
create table RecycleBin (
  id int identity(1,1) primary key,
  title nvarchar(200),
  type nvarchar(50),
  tabl nvarchar(50),
  D_id int,
  imgurl nvarchar(200),
  Removed nvarchar(50),
  Addtime datetime default getdate(),
  del bit not null default 0
);
-- tables of the library parts (004_SiteListing)
-- wjt: its first column says whether pages use static-looking addresses (not 0)
create table wjt (wjt int not null default 0);
insert into wjt(wjt) values(0);
create table VoidManagement (id int identity(1,1) primary key, title nvarchar(200), imgurl nvarchar(200), type nvarchar(50), contents ntext);
create table showitems (id int identity(1,1) primary key, title nvarchar(200), imgurl nvarchar(200), contents ntext);
create table Careers (id int identity(1,1) primary key, title nvarchar(200), type nvarchar(50), coun int default 1, gzd nvarchar(100), outtime datetime default getdate());
create table Derivatives (id int identity(1,1) primary key, itemid int, title nvarchar(200), imgurl nvarchar(200), detailed ntext, fshow bit not null default 0, circulation bit not null default 0);
create table ItemList (id int identity(1,1) primary key, itemid int, title nvarchar(200), imgurl nvarchar(200));
create table BrandManagement (id int identity(1,1) primary key, title nvarchar(200), imgurl nvarchar(200), contents ntext);
create table About (id int identity(1,1) primary key, type nvarchar(50), contents ntext);
create table keyword (id int identity(1,1) primary key, webpage nvarchar(100), title nvarchar(200), keywords nvarchar(500), description nvarchar(500));
create table userlist (id int identity(1,1) primary key, member_id nvarchar(20));
-- the first system administrator: admin / admin (pwd is Funtion.HashPassword("admin"): salt and PBKDF2 hash)
insert into adminin(name, pwd, typ) values('admin', '0YiXx6RA6ygMOMcyGk9H4A==9RYiFJGdIX4VnsuSOy8W0w==', '系统管理员');
