-- 表与示例数据：两个顶级栏目（文章、图片），两篇已审核文章，一个图片内容，无应用
CREATE TABLE ET_App (
    ID serial PRIMARY KEY,
    AppName varchar(255) NOT NULL,
    NodeID int NOT NULL,
    Type int NOT NULL DEFAULT 0,
    Thumbnails varchar(255),
    Clearimg varchar(255),
    Author varchar(255),
    Description text,
    Furl varchar(255),
    Colors varchar(50),
    AddTime timestamp NOT NULL DEFAULT now()
);
CREATE TABLE ET_Node (
    NodeID serial PRIMARY KEY,
    NodeName varchar(255) NOT NULL,
    ParentID int NOT NULL DEFAULT 0
);
CREATE TABLE ET_CommonModel (
    GeneralID serial PRIMARY KEY,
    NodeID int NOT NULL,
    ModelID int NOT NULL,
    Title varchar(255) NOT NULL,
    TableName varchar(50) NOT NULL,
    Status int NOT NULL DEFAULT 0
);
CREATE TABLE ET_C_Article (GeneralID int PRIMARY KEY, content text);
CREATE TABLE ET_C_Photo (GeneralID int PRIMARY KEY, content text);

INSERT INTO ET_Node (NodeName) VALUES ('新闻中心'), ('图片展示');
INSERT INTO ET_CommonModel (NodeID, ModelID, Title, TableName, Status) VALUES
    (1, 1, '公司成立十周年', 'ET_C_Article', 99),
    (1, 1, '新版移动应用上线', 'ET_C_Article', 99),
    (2, 3, '园区风景', 'ET_C_Photo', 99);
INSERT INTO ET_C_Article VALUES
    (1, '<p>今年是公司成立十周年。</p>'),
    (2, '<p>新版移动应用今天正式上线。</p>');
INSERT INTO ET_C_Photo VALUES (3, '/UploadFiles/photo/garden.jpg');
