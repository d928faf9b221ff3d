-- CommonFunction 示例页面所读的员工表（原为 SQL Server 示例库的 Employees；这里只有页面读的列和虚构的员工）
CREATE TABLE Employees (
	EmployeeID INTEGER PRIMARY KEY,
	LastName nvarchar(20),
	FirstName nvarchar(10),
	TitleOfCourtesy nvarchar(25),
	Extension nvarchar(4)
);

INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Quillby','Ardent','Mr.','2110');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Vantrell','Bexa','Ms.','2120');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Orlowick','Cadmus','Dr.','2130');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Threnody','Dalia','Mrs.','2140');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Embervale','Eskil','Mr.','2150');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Pomarine','Fenna','Ms.','2160');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Grizzard','Galen','Mr.','2170');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Halloway','Hesper','Mrs.','2180');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Ingleby','Isko','Dr.','2190');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Juniperro','Jolka','Ms.','2200');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Kestrane','Korbin','Mr.','2210');
INSERT INTO Employees(LastName,FirstName,TitleOfCourtesy,Extension) VALUES('Lumbrey','Liora','Mrs.','2220');
