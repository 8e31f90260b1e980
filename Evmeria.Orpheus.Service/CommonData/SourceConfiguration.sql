CREATE TABLE SourceConfiguration (SourceID int, Name nvarchar(100), Value nvarchar(400));
