-- The sample database: every table, column and view the program reads or writes.
-- DataResource.SampleData builds it; both Data\bankstorage.dll and each Data\<exam>\examstorage.dll
-- start as copies of it. Ids are 24-hex ObjectId text; bit columns read back as Boolean.
-- Statements are separated by a line holding only "GO".

-- core
CREATE TABLE SysVar (KeyCode nvarchar(50) PRIMARY KEY, KeyValue nvarchar(255));
GO
CREATE TABLE Exam (ExamID nvarchar(24) PRIMARY KEY, ExamNbr nvarchar(50), Descr nvarchar(255), Version nvarchar(20), FirstExecuteDate datetime, ManagerName nvarchar(100), SecretaryName nvarchar(100), OptPaperCaption nvarchar(100), UsingGroupYN bit, Status integer, Notes nvarchar(255));
GO
CREATE TABLE ExamInfo (ExamID nvarchar(24), ExamNbr nvarchar(50), Descr nvarchar(255), Version nvarchar(20), CreateDate datetime, Notes nvarchar(255));
GO
CREATE TABLE Subject (SubjectID nvarchar(24) PRIMARY KEY, SubjectNbr nvarchar(50), Descr nvarchar(255), NoOfQuestions integer, NoOfAnswers integer, IsMerge bit, MergeView bit, ParentID nvarchar(24), SubjectGroupID nvarchar(24), StartGroup integer, struct nvarchar(500), ExecutingTimeAmt integer, ExecuteDate datetime, ExecuteTime datetime, Locked bit, Double1 nvarchar(20), Double2 integer, Author nvarchar(100), GroupCount integer, SkipSwap bit, text1 nvarchar(255), text2 nvarchar(255), text3 nvarchar(255), text4 nvarchar(255), text5 nvarchar(255), From1 integer, NoQuest1 integer, From2 integer, NoQuest2 integer, MarkOpt integer, Minus double, AnswerOption bit, RoundMode integer, MaxPoint double, MinPoint double, quidiem text, office nvarchar(100), cblank integer, cdouble integer, clogic bit, filemau nvarchar(255), pfsbd integer, pnsbd integer, pfmade integer, pnmade integer, pftraloi integer, pntraloi integer, pfimage integer, pnimage integer, pblank integer, pdouble integer, SubjectStudentCode nvarchar(50), HeaderID nvarchar(24), FooterID nvarchar(24), TemplateID nvarchar(24));
GO
CREATE TABLE QClass (ClassID nvarchar(24) PRIMARY KEY, SubjectID nvarchar(24), ClassNbr nvarchar(50), Descr nvarchar(255));
GO
CREATE TABLE Question (QuestionID nvarchar(24) PRIMARY KEY, QuestionNbr nvarchar(20), ClassID nvarchar(24), SubjectID nvarchar(24), OSubjectID nvarchar(24), Content blob, Question blob, NoOfAnswers integer, TheAnswer integer, Answer1 blob, Answer2 blob, Answer3 blob, Answer4 blob, Answer5 blob, CustomAnswer blob, Answer1SwapYN bit, Answer2SwapYN bit, Answer3SwapYN bit, Answer4SwapYN bit, Answer5SwapYN bit, MaxAnswerLen integer, SkipAnswersYN bit, GroupYN bit, ChildYN bit, ParentID nvarchar(24), NoOfChildren integer, ChildSwapYN bit, ChildOrderNo integer, SampleGroup integer, QVersion nvarchar(20), DiffID smallint, HasMedia bit, MediaName nvarchar(255), MediaContent blob, Used integer, OrderNo integer, GroupNo integer, TestOrderNo integer, InputDate datetime);
GO
CREATE TABLE SamplePaperGroup (PaperID nvarchar(24), GroupNo integer, Content blob);
GO
CREATE TABLE SwapPaper (PaperID nvarchar(24) PRIMARY KEY, SubjectID nvarchar(24), PaperNbr nvarchar(20), StdPaperID nvarchar(24), LockedYN bit, LockedBy nvarchar(50), LockedDate datetime, HeaderID nvarchar(24), FooterID nvarchar(24), TemplateID nvarchar(24), Content blob);
GO
CREATE TABLE SwapPaperQuestion (PaperID nvarchar(24), QuestionID nvarchar(24), OrderNo integer, Answer1 integer, Answer2 integer, Answer3 integer, Answer4 integer, Answer5 integer);
GO
CREATE TABLE PrintTemplate (TemplateID nvarchar(24) PRIMARY KEY, Descr nvarchar(255), Content blob, ParQSpaceBefore integer, ParMQSpaceBefore integer, ParQLeftIndent double, ParMQLeftIndent double, ParFontSize integer, ParFontName nvarchar(100), HeaderID nvarchar(24), FooterID nvarchar(24));
GO
CREATE TABLE HFFT (HFFTID nvarchar(24) PRIMARY KEY, Descr nvarchar(255), Content blob, HeaderYN bit);
GO
CREATE TABLE baithi (mamon nvarchar(50), made nvarchar(20), sbd nvarchar(20), traloi nvarchar(500), tenfile nvarchar(255), mautin integer, sbdc nvarchar(20), sbd1 nvarchar(20), made1 nvarchar(20), traloi1 nvarchar(500), locham nvarchar(50), sotrang integer, xoa integer, diem double, ketqua integer, diemct text);
GO
CREATE TABLE dethi (mamon nvarchar(50), made nvarchar(20), UNIQUE (mamon, made));
GO
CREATE TABLE hoanvi (mamon nvarchar(50), made nvarchar(20), cauhoi integer, cautron integer, troncl1 nvarchar(5), troncl2 nvarchar(5), troncl3 nvarchar(5), troncl4 nvarchar(5), troncl5 nvarchar(5));
GO
INSERT INTO Exam (ExamID, ExamNbr, Descr, Version) VALUES ('000000000000000000000001', 'MAU', 'Kỳ thi mẫu', '1');
GO
-- The sample exam's content, kept when the sample exam is restored (EExam with IsSample): paper TOAN with three
-- questions as the question editor stores them (answers B, B, C). The main database and any other new exam delete it.
INSERT INTO Subject(SubjectID,SubjectNbr,Descr,NoOfQuestions,NoOfAnswers,IsMerge,MergeView,StartGroup,ExecutingTimeAmt) VALUES('000000000000000000000005','TOAN','Toán',3,4,0,0,1,0);
GO
INSERT INTO Question(QuestionID,QuestionNbr,ClassID,SubjectID,OSubjectID,Content,Question,NoOfAnswers,TheAnswer,Answer1,Answer2,Answer3,Answer4,Answer1SwapYN,Answer2SwapYN,Answer3SwapYN,Answer4SwapYN,Answer5SwapYN,MaxAnswerLen,SkipAnswersYN,GroupYN,DiffID,GroupNo,TestOrderNo,QVersion) VALUES('000000000000000000000006','000001','000000000000000000000000','000000000000000000000005','000000000000000000000000',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c667332342032202b2033203d203f0a5c7061720a412e20340a5c7061720a5c756c20425c756c30202e20350a5c7061720a432e20360a5c7061720a442e20370a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c667332342032202b2033203d203f0a7d0a',4,2,X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420340a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420350a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420360a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420370a7d0a',1,1,1,1,1,19,0,0,1,1,100,'20261213');
GO
INSERT INTO Question(QuestionID,QuestionNbr,ClassID,SubjectID,OSubjectID,Content,Question,NoOfAnswers,TheAnswer,Answer1,Answer2,Answer3,Answer4,Answer1SwapYN,Answer2SwapYN,Answer3SwapYN,Answer4SwapYN,Answer5SwapYN,MaxAnswerLen,SkipAnswersYN,GroupYN,DiffID,GroupNo,TestOrderNo,QVersion) VALUES('000000000000000000000007','000002','000000000000000000000000','000000000000000000000005','000000000000000000000000',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c667332342054685c75373931313f205c753237333f5c753234343f20635c75373931313f612056695c75373837393f74204e616d206c5c753232343f3a0a5c7061720a412e2048755c75373837313f0a5c7061720a5c756c20425c756c30202e20485c753232343f204e5c75373839373f690a5c7061720a432e205c753237323f5c753232343f204e5c75373836313f6e670a5c7061720a442e20435c75373834373f6e2054685c753431373f0a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c667332342054685c75373931313f205c753237333f5c753234343f20635c75373931313f612056695c75373837393f74204e616d206c5c753232343f3a0a7d0a',4,2,X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c667332342048755c75373837313f0a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420485c753232343f204e5c75373839373f690a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c66733234205c753237323f5c753232343f204e5c75373836313f6e670a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420435c75373834373f6e2054685c753431373f0a7d0a',1,1,1,1,1,37,0,0,1,1,200,'20261213');
GO
INSERT INTO Question(QuestionID,QuestionNbr,ClassID,SubjectID,OSubjectID,Content,Question,NoOfAnswers,TheAnswer,Answer1,Answer2,Answer3,Answer4,Answer1SwapYN,Answer2SwapYN,Answer3SwapYN,Answer4SwapYN,Answer5SwapYN,MaxAnswerLen,SkipAnswersYN,GroupYN,DiffID,GroupNo,TestOrderNo,QVersion) VALUES('000000000000000000000008','000003','000000000000000000000000','000000000000000000000005','000000000000000000000000',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420535c75373838393f206e5c753232343f6f206c5c753232343f20735c75373838393f206e6775795c753233343f6e20745c75373838393f3f0a5c7061720a412e20340a5c7061720a422e20360a5c7061720a5c756c20435c756c30202e20370a5c7061720a442e20390a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420535c75373838393f206e5c753232343f6f206c5c753232343f20735c75373838393f206e6775795c753233343f6e20745c75373838393f3f0a7d0a',4,3,X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420340a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420360a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420370a5c7061720a7d0a',X'7b5c727466315c616e73695c616e7369637067313235325c64656666305c6465666c616e67313033330a7b5c666f6e7474626c7b5c66305c666e696c5c6663686172736574302054696d6573204e657720526f6d616e3b7d7d0a7b5c2a5c67656e657261746f72204d6f6e6f205269636854657874426f783b7d5c706172645c66305c6673323420390a7d0a',1,1,1,1,1,19,0,0,1,1,300,'20261213');
GO
INSERT INTO PrintTemplate (TemplateID, Descr) VALUES ('000000000000000000000002', 'DefaultTemplate');
GO
INSERT INTO HFFT (HFFTID, Descr, HeaderYN, Content) VALUES ('000000000000000000000003', 'DefaultHeader', 1, X'7B5C727466315C616E73695C616E7369637067313235325C64656666307B5C666F6E7474626C7B5C66305C66726F6D616E2054696D6573204E657720526F6D616E3B7D7D5C70617065727731313930365C70617065726831363833385C6D6172676C313133345C6D61726772313133345C6D61726774313133345C6D61726762313133345C66305C66733234205C706172645C71635C62205C7B54454E4B595448495C7D5C706172205C706172645C71635C6230204D5C753234343F6E207468693A205C7B54454E4D4F4E5C7D202D2054685C75373930313F69206769616E206C5C753232343F6D20625C753232343F693A205C7B4558454354494D45414D545C7D2070685C753235303F745C706172205C706172645C7163204D5C753232373F205C753237333F5C75373837333F207468693A205C7B4D4144455C7D5C706172207D');
GO
INSERT INTO HFFT (HFFTID, Descr, HeaderYN, Content) VALUES ('000000000000000000000004', 'DefaultFooter', 0, X'7B5C727466315C616E73695C616E7369637067313235325C64656666307B5C666F6E7474626C7B5C66305C66726F6D616E2054696D6573204E657720526F6D616E3B7D7D5C70617065727731313930365C70617065726831363833385C6D6172676C313133345C6D61726772313133345C6D61726774313133345C6D61726762313133345C66305C66733234205C706172645C7163202D2D2D20485C75373837303F54202D2D2D5C706172207D');
GO
-- marking and online: keys, SBD ranges, students, and the views of the task list and the result reports
CREATE TABLE dapan (mamon nvarchar(50), made nvarchar(20), cauhoi integer, dapan nvarchar(50), diem1 double, diem2 double, diem3 double, diem4 double, diem5 double, diemtru integer);
GO
CREATE TABLE ttlo (mamon nvarchar(50), sbdmin integer, sbdmax integer, thieu bit);
GO
CREATE TABLE Student (StudentCode nvarchar(50) PRIMARY KEY, StudentName nvarchar(255), ClassName nvarchar(100), Birthday nvarchar(20), text1 nvarchar(50));
GO
CREATE TABLE StudentSubject (SubjectID nvarchar(24), StudentCode nvarchar(50), UNIQUE (SubjectID, StudentCode));
GO
-- One row per sheet with the user's edits (sbd1/made1/traloi1) over what was read (sbdc, made = made0, traloi = traloi0);
-- diemtotal sums the sheet's scores over the parts of its group; the flag columns are filled in by the task list.
CREATE VIEW vBaithi AS SELECT b.mamon, b.mautin, b.locham, b.tenfile, b.sotrang, b.xoa, b.sbdc, b.sbd1, b.made1, b.traloi1,
 CASE WHEN ifnull(b.sbd1,'')<>'' THEN b.sbd1 ELSE b.sbdc END AS sbd,
 CASE WHEN ifnull(b.made1,'')<>'' THEN b.made1 ELSE b.made END AS made,
 CASE WHEN ifnull(b.traloi1,'')<>'' THEN b.traloi1 ELSE b.traloi END AS traloi,
 b.traloi AS traloi0, b.made AS made0, b.diem, b.ketqua, b.diemct,
 (SELECT sum(x.diem) FROM baithi x WHERE x.mautin=b.mautin AND ifnull(x.xoa,0)>=0 AND x.mamon IN
   (SELECT g.SubjectNbr FROM Subject g WHERE g.SubjectNbr=b.mamon OR (ifnull(g.SubjectGroupID,'')<>'' AND g.SubjectGroupID=(SELECT p.SubjectGroupID FROM Subject p WHERE p.SubjectNbr=b.mamon)))) AS diemtotal,
 '' AS loide, '' AS loisbd, '' AS loitrung, '' AS loibl, 0 AS slblk, 0 AS sldbl
FROM baithi b;
GO
-- The change record: 1 answers edited, 2 SBD edited, 3 exam code edited, 4 sheet added by hand, 5 sheet deleted.
CREATE VIEW vbienban AS
SELECT 1 AS gid, 'Sửa bài làm' AS loai, b.mamon, s.Descr AS descr, b.mautin, b.sbd, b.made, b.traloi0 AS cu, b.traloi1 AS moi, b.traloi1 AS traloi FROM vBaithi b LEFT JOIN Subject s ON s.SubjectNbr=b.mamon WHERE ifnull(b.xoa,0)=0 AND ifnull(b.traloi1,'')<>'' AND b.traloi1<>ifnull(b.traloi0,'')
UNION ALL SELECT 2, 'Sửa số báo danh', b.mamon, s.Descr, b.mautin, b.sbd, b.made, b.sbdc, b.sbd1, b.traloi FROM vBaithi b LEFT JOIN Subject s ON s.SubjectNbr=b.mamon WHERE ifnull(b.xoa,0)=0 AND ifnull(b.sbd1,'')<>'' AND b.sbd1<>ifnull(b.sbdc,'')
UNION ALL SELECT 3, 'Sửa mã đề', b.mamon, s.Descr, b.mautin, b.sbd, b.made, b.made0, b.made1, b.traloi FROM vBaithi b LEFT JOIN Subject s ON s.SubjectNbr=b.mamon WHERE ifnull(b.xoa,0)=0 AND ifnull(b.made1,'')<>'' AND b.made1<>ifnull(b.made0,'')
UNION ALL SELECT 4, 'Thêm bài thi', b.mamon, s.Descr, b.mautin, b.sbd, b.made, '', '', b.traloi FROM vBaithi b LEFT JOIN Subject s ON s.SubjectNbr=b.mamon WHERE b.xoa=1
UNION ALL SELECT 5, 'Xóa bài thi', b.mamon, s.Descr, b.mautin, b.sbd, b.made, '', '', b.traloi FROM vBaithi b LEFT JOIN Subject s ON s.SubjectNbr=b.mamon WHERE b.xoa=-1;
GO
-- The exam codes and the permutations made by the mixing module (_SwapInfo's troncl1..5 are option numbers 1..5).
CREATE VIEW ____ExportDethi AS SELECT s.SubjectNbr AS mamon, p.PaperNbr AS made FROM SwapPaper p JOIN Subject s ON s.SubjectID=p.SubjectID;
GO
CREATE VIEW ____ExportHoanvi AS SELECT SPPaperNbr AS mamon, SWPaperNbr AS made, cauhoi, cautron,
 substr('ABCDE', troncl1, 1) AS troncl1, substr('ABCDE', troncl2, 1) AS troncl2, substr('ABCDE', troncl3, 1) AS troncl3,
 substr('ABCDE', troncl4, 1) AS troncl4, substr('ABCDE', troncl5, 1) AS troncl5 FROM _SwapInfo;
GO
-- question bank: matrices, difficulty levels, mentality types, the subjects of a sample paper,
-- the question list with its knowledge-unit code, and the answer key by question number (TestOrderNo/100,
-- plus ChildOrderNo-1 for a child question; group headers left out)
CREATE TABLE Matrix (MatrixID nvarchar(24) PRIMARY KEY, MatrixNbr nvarchar(50), Descr nvarchar(255), NoOfQuestions integer, SubjectID nvarchar(24));
GO
CREATE TABLE MatrixDetail (MatrixID nvarchar(24), ClassID nvarchar(24), Num integer, Type integer, MentalID nvarchar(24), DiffID integer, GroupYN bit);
GO
CREATE TABLE DiffDegree (DiffID integer PRIMARY KEY, Descr nvarchar(100));
GO
INSERT INTO DiffDegree (DiffID, Descr) VALUES (1, 'Rất dễ'), (2, 'Dễ'), (3, 'Trung bình'), (4, 'Khó'), (5, 'Rất khó');
GO
CREATE TABLE MentalityType (MentalityTypeID nvarchar(24) PRIMARY KEY, MentalityTypeNbr nvarchar(50), SubjectID nvarchar(24));
GO
CREATE TABLE SamplePaperSubject (PaperID nvarchar(24), SubjectID nvarchar(24), OrderNo integer);
GO
CREATE VIEW vQQuestionListBrief AS SELECT q.*, c.ClassNbr FROM Question q LEFT JOIN QClass c ON q.ClassID=c.ClassID;
GO
CREATE VIEW ____ExportDapan AS SELECT s.SubjectNbr AS mamon, q.TestOrderNo/100 + CASE WHEN ifnull(q.ChildYN,0)=0 THEN 0 ELSE q.TestOrderNo%100-1 END AS cauhoi, q.TheAnswer AS dapan
 FROM Question q JOIN Subject s ON q.SubjectID=s.SubjectID WHERE ifnull(q.GroupYN,0)=0;
GO
-- papers and printing: a question's number in the standard paper (cauhoi) and in a shuffled one (cautron)
-- both come from the order numbers (steps of 100; a child adds its place under its group, from 1), group headers left out.
-- A paper's group is its question's GroupNo, or the group question's for a child.
CREATE VIEW vSwapQuestionGroup AS SELECT sq.PaperID, sq.QuestionID, sq.OrderNo, CAST(CASE WHEN ifnull(q.ChildYN,0)=1 THEN p.GroupNo ELSE q.GroupNo END AS INTEGER) AS GroupNo
 FROM SwapPaperQuestion sq JOIN Question q ON q.QuestionID=sq.QuestionID LEFT JOIN Question p ON p.QuestionID=q.ParentID;
GO
-- The standard paper is the subject itself (PaperID = SubjectID).
CREATE VIEW vStdQuestionGroup AS SELECT q.SubjectID AS PaperID, q.QuestionID, q.TestOrderNo AS OrderNo, CASE WHEN ifnull(q.ChildYN,0)=1 THEN p.GroupNo ELSE q.GroupNo END AS GroupNo
 FROM Question q LEFT JOIN Question p ON p.QuestionID=q.ParentID;
GO
-- What a paper prints: its questions in order; A1..A5 give the stored option shown at each place. No SubjectID here:
-- PublicVars.EPrintPaperContent joins Question and filters on its SubjectID.
CREATE VIEW vEPrintPaperInfo AS SELECT sq.PaperID, sq.QuestionID, sq.OrderNo, sq.Answer1 AS A1, sq.Answer2 AS A2, sq.Answer3 AS A3, sq.Answer4 AS A4, sq.Answer5 AS A5,
 q.GroupYN, q.ChildYN, q.ParentID, q.ChildOrderNo, q.NoOfAnswers, q.MaxAnswerLen, q.SkipAnswersYN, q.ChildSwapYN, q.GroupNo, q.DiffID
 FROM SwapPaperQuestion sq JOIN Question q ON q.QuestionID=sq.QuestionID
UNION ALL SELECT q.SubjectID, q.QuestionID, q.TestOrderNo, 1, 2, 3, 4, 5,
 q.GroupYN, q.ChildYN, q.ParentID, q.ChildOrderNo, q.NoOfAnswers, q.MaxAnswerLen, q.SkipAnswersYN, q.ChildSwapYN, q.GroupNo, q.DiffID
 FROM Question q;
GO
CREATE VIEW vEPaperInfoAll AS SELECT p.PaperID, p.PaperNbr, p.SubjectID, s.SubjectNbr, s.ExecuteDate, s.ExecuteTime, s.ExecutingTimeAmt
 FROM SwapPaper p JOIN Subject s ON s.SubjectID=p.SubjectID
UNION ALL SELECT s.SubjectID, '', s.SubjectID, s.SubjectNbr, s.ExecuteDate, s.ExecuteTime, s.ExecutingTimeAmt FROM Subject s;
GO
-- One row per question of each shuffled paper: troncl1..5 are the original option numbers put at places A..E,
-- dapan the standard answer number, dapanhv its letter in the shuffled paper.
CREATE VIEW _SwapInfo AS SELECT p.PaperID, p.SubjectID, s.SubjectNbr AS SPPaperNbr, p.PaperNbr AS SWPaperNbr, q.QuestionID, q.QuestionNbr,
 q.TestOrderNo/100 + CASE WHEN ifnull(q.ChildYN,0)=0 THEN 0 ELSE q.TestOrderNo%100-1 END AS cauhoi,
 sq.OrderNo/100 + CASE WHEN ifnull(q.ChildYN,0)=0 THEN 0 ELSE sq.OrderNo%100-1 END AS cautron,
 sq.Answer1 AS troncl1, sq.Answer2 AS troncl2, sq.Answer3 AS troncl3, sq.Answer4 AS troncl4, sq.Answer5 AS troncl5, q.TheAnswer AS dapan,
 CASE q.TheAnswer WHEN sq.Answer1 THEN 'A' WHEN sq.Answer2 THEN 'B' WHEN sq.Answer3 THEN 'C' WHEN sq.Answer4 THEN 'D' WHEN sq.Answer5 THEN 'E' ELSE '' END AS dapanhv
 FROM SwapPaperQuestion sq JOIN SwapPaper p ON p.PaperID=sq.PaperID JOIN Question q ON q.QuestionID=sq.QuestionID JOIN Subject s ON s.SubjectID=p.SubjectID
 WHERE ifnull(q.GroupYN,0)=0;
GO
-- The standard paper's answer key (PaperID = SubjectID).
CREATE VIEW _StdAnswer AS SELECT q.SubjectID AS PaperID, s.SubjectNbr AS mamon, q.QuestionID, q.QuestionNbr,
 q.TestOrderNo/100 + CASE WHEN ifnull(q.ChildYN,0)=0 THEN 0 ELSE q.TestOrderNo%100-1 END AS cauhoi,
 q.TheAnswer AS dapan, CASE q.TheAnswer WHEN 1 THEN 'A' WHEN 2 THEN 'B' WHEN 3 THEN 'C' WHEN 4 THEN 'D' WHEN 5 THEN 'E' ELSE '' END AS dapanabc
 FROM Question q JOIN Subject s ON s.SubjectID=q.SubjectID WHERE ifnull(q.GroupYN,0)=0;
GO
