-- The program's database (an Access database in the original), in its plainest form: the build
-- makes out/Data.mdb, a SQLite file, from this script (AppHelper.csproj, target MakeDatabase), and
-- the program reads it through the Jet replacement in stubs/OleDb. Column types are Jet's names,
-- which the replacement reports as Jet would (AutoSql quotes a value by its column's type).
BEGIN;

-- 界面文本：texttype=1 窗体及控件标题（frm=窗体名，cname=控件名），texttype=2 文本代码
-- （C代码在frm='Control'，M/T代码在frm='FrmMessBox'）
CREATE TABLE SysLang (langid TEXT, frm TEXT, cname TEXT, ctype TEXT, ctext LONGTEXT, tptext TEXT DEFAULT '',
  lbltext TEXT DEFAULT '', texttype INTEGER, PRIMARY KEY (langid, frm, cname));
-- 默认参数表
CREATE TABLE Param (proid TEXT, module TEXT, parmname TEXT, chntype TEXT, datatype TEXT, minvalue TEXT,
  maxvalue TEXT, fixedval LONGTEXT, valrange TEXT, defvalue LONGTEXT, step TEXT, unit TEXT, enable TEXT, rem TEXT,
  PRIMARY KEY (proid, module, parmname, chntype));
-- 模块地址表
CREATE TABLE ModIndex (proid TEXT, mdindex INTEGER, module TEXT, channel TEXT, xh INTEGER, PRIMARY KEY (proid, mdindex));
-- 用户（加密文本）
CREATE TABLE sysuser (userid TEXT PRIMARY KEY, enname TEXT, chname TEXT, pw TEXT, def TEXT, errnum TEXT);
-- 通讯日志
CREATE TABLE Log (occdate DATETIME, timeout INTEGER, send LONGTEXT, rec LONGTEXT, exc LONGTEXT);
-- 恢复出厂设置：各输出的位置(site 0前置 1中置 2环绕)、左右(side 1左 2右)、喇叭类型(speak)
CREATE TABLE OutSet (proid TEXT, way INTEGER, chn TEXT, site BYTE, side BYTE, speak BYTE);
-- 恢复出厂设置：各喇叭类型的高通/低通（bp 1=旁通，s 滤波类型序号，hp/lp 频率Hz）
CREATE TABLE speakset (proid TEXT, spk INTEGER, hbp BYTE, hp INTEGER, hs BYTE, lbp BYTE, lp INTEGER, ls BYTE);

INSERT INTO OutSet VALUES
  ('4278845955', 1, 'Out0', 0, 1, 1), ('4278845955', 1, 'Out1', 0, 2, 1),
  ('4278845955', 1, 'Out2', 1, 0, 1), ('4278845955', 1, 'Out3', 0, 0, 4),
  ('4278845955', 1, 'Out4', 2, 1, 1), ('4278845955', 1, 'Out5', 2, 2, 1),
  ('4278845955', 1, 'Out6', 0, 1, 6), ('4278845955', 1, 'Out7', 0, 2, 6);

INSERT INTO speakset VALUES
  ('4278845955', 0, 1, 20, 1, 1, 20000, 1),   -- 模块
  ('4278845955', 1, 1, 20, 1, 1, 20000, 1),   -- 全频
  ('4278845955', 2, 0, 80, 1, 1, 20000, 1),   -- 高低音
  ('4278845955', 3, 0, 300, 1, 0, 3000, 1),   -- 中音
  ('4278845955', 4, 1, 20, 1, 0, 80, 1),      -- 低音
  ('4278845955', 6, 0, 3000, 1, 1, 20000, 1), -- 高音
  ('4278845955', 7, 0, 80, 1, 1, 20000, 1),   -- 环绕
  ('4278845955', 8, 0, 100, 1, 1, 20000, 1);  -- Atmos

INSERT INTO SysLang (langid, frm, cname, ctype, ctext, texttype) VALUES
  ('L001', 'Control', 'C0001', 'MessageBox', '前置', 2), ('L002', 'Control', 'C0001', 'MessageBox', 'Front', 2),
  ('L001', 'Control', 'C0002', 'MessageBox', '中置', 2), ('L002', 'Control', 'C0002', 'MessageBox', 'Center', 2),
  ('L001', 'Control', 'C0003', 'MessageBox', '环绕', 2), ('L002', 'Control', 'C0003', 'MessageBox', 'Surround', 2),
  ('L001', 'Control', 'C0004', 'MessageBox', '左', 2), ('L002', 'Control', 'C0004', 'MessageBox', 'Left', 2),
  ('L001', 'Control', 'C0005', 'MessageBox', '右', 2), ('L002', 'Control', 'C0005', 'MessageBox', 'Right', 2),
  ('L001', 'Control', 'C0006', 'MessageBox', '低音', 2), ('L002', 'Control', 'C0006', 'MessageBox', 'Bass', 2),
  ('L001', 'Control', 'C0007', 'MessageBox', '高低音', 2), ('L002', 'Control', 'C0007', 'MessageBox', 'Two-way', 2),
  ('L001', 'Control', 'C0008', 'MessageBox', '全频', 2), ('L002', 'Control', 'C0008', 'MessageBox', 'Full range', 2),
  ('L001', 'Control', 'C0009', 'MessageBox', '高音', 2), ('L002', 'Control', 'C0009', 'MessageBox', 'Tweeter', 2),
  ('L001', 'Control', 'C0010', 'MessageBox', '中音', 2), ('L002', 'Control', 'C0010', 'MessageBox', 'Mid', 2),
  ('L001', 'Control', 'C0011', 'MessageBox', '环绕', 2), ('L002', 'Control', 'C0011', 'MessageBox', 'Surround', 2),
  ('L001', 'Control', 'C0012', 'MessageBox', 'Atmos', 2), ('L002', 'Control', 'C0012', 'MessageBox', 'Atmos', 2),
  ('L001', 'Control', 'C0013', 'MessageBox', '模块', 2), ('L002', 'Control', 'C0013', 'MessageBox', 'Module', 2),
  ('L001', 'Control', 'C0016', 'MessageBox', '语言', 2), ('L002', 'Control', 'C0016', 'MessageBox', 'Language', 2),
  ('L001', 'Control', 'C0017', 'MessageBox', '另存为', 2), ('L002', 'Control', 'C0017', 'MessageBox', 'Save As', 2),
  ('L001', 'Control', 'C0018', 'MessageBox', '密码维护', 2), ('L002', 'Control', 'C0018', 'MessageBox', 'Password', 2),
  ('L001', 'Control', 'C0019', 'MessageBox', '恢复出厂设置', 2), ('L002', 'Control', 'C0019', 'MessageBox', 'Factory Reset', 2),
  ('L001', 'Control', 'C0032', 'MessageBox', '从左复制到右', 2), ('L002', 'Control', 'C0032', 'MessageBox', 'Copy left to right', 2),
  ('L001', 'Control', 'C0034', 'MessageBox', '从右复制到左', 2), ('L002', 'Control', 'C0034', 'MessageBox', 'Copy right to left', 2),
  ('L001', 'Control', 'C0038', 'MessageBox', '确定', 2), ('L002', 'Control', 'C0038', 'MessageBox', 'OK', 2),
  ('L001', 'Control', 'C0039', 'MessageBox', '是', 2), ('L002', 'Control', 'C0039', 'MessageBox', 'Yes', 2),
  ('L001', 'Control', 'C0040', 'MessageBox', '否', 2), ('L002', 'Control', 'C0040', 'MessageBox', 'No', 2),
  ('L001', 'Control', 'C0041', 'MessageBox', '取消', 2), ('L002', 'Control', 'C0041', 'MessageBox', 'Cancel', 2),
  ('L001', 'Control', 'C0045', 'MessageBox', '已联机', 2), ('L002', 'Control', 'C0045', 'MessageBox', 'Online', 2),
  ('L001', 'Control', 'C0046', 'MessageBox', '未联机', 2), ('L002', 'Control', 'C0046', 'MessageBox', 'Offline', 2),
  ('L001', 'Control', 'C0049', 'MessageBox', '打开', 2), ('L002', 'Control', 'C0049', 'MessageBox', 'Open', 2),
  ('L001', 'Control', 'C0050', 'MessageBox', '保存', 2), ('L002', 'Control', 'C0050', 'MessageBox', 'Save', 2),
  ('L001', 'Control', 'C0051', 'MessageBox', '打开全部', 2), ('L002', 'Control', 'C0051', 'MessageBox', 'Load All', 2),
  ('L001', 'Control', 'C0053', 'MessageBox', '固件升级', 2), ('L002', 'Control', 'C0053', 'MessageBox', 'Firmware Update', 2),
  ('L001', 'Control', 'C0054', 'MessageBox', '退出', 2), ('L002', 'Control', 'C0054', 'MessageBox', 'Exit', 2),
  ('L001', 'Control', 'C0055', 'MessageBox', '连接', 2), ('L002', 'Control', 'C0055', 'MessageBox', 'Connect', 2),
  ('L001', 'Control', 'C0056', 'MessageBox', '关于', 2), ('L002', 'Control', 'C0056', 'MessageBox', 'About', 2),
  ('L001', 'Control', 'C0057', 'MessageBox', '全频', 2), ('L002', 'Control', 'C0057', 'MessageBox', 'Full range', 2),
  ('L001', 'Control', 'C0058', 'MessageBox', '高低音', 2), ('L002', 'Control', 'C0058', 'MessageBox', 'Two-way', 2),
  ('L001', 'Control', 'C0059', 'MessageBox', '中音', 2), ('L002', 'Control', 'C0059', 'MessageBox', 'Mid', 2),
  ('L001', 'Control', 'C0060', 'MessageBox', '低音', 2), ('L002', 'Control', 'C0060', 'MessageBox', 'Bass', 2),
  ('L001', 'Control', 'C0061', 'MessageBox', '高音', 2), ('L002', 'Control', 'C0061', 'MessageBox', 'Tweeter', 2),
  ('L001', 'Control', 'C0062', 'MessageBox', '环绕', 2), ('L002', 'Control', 'C0062', 'MessageBox', 'Surround', 2),
  ('L001', 'Control', 'C0063', 'MessageBox', 'Atmos', 2), ('L002', 'Control', 'C0063', 'MessageBox', 'Atmos', 2),
  ('L001', 'Control', 'C0064', 'MessageBox', '前置', 2), ('L002', 'Control', 'C0064', 'MessageBox', 'Front', 2),
  ('L001', 'Control', 'C0065', 'MessageBox', '中置', 2), ('L002', 'Control', 'C0065', 'MessageBox', 'Center', 2),
  ('L001', 'Control', 'C0066', 'MessageBox', '环绕', 2), ('L002', 'Control', 'C0066', 'MessageBox', 'Surround', 2),
  ('L001', 'Control', 'C0071', 'MessageBox', '主音量', 2), ('L002', 'Control', 'C0071', 'MessageBox', 'Master', 2),
  ('L001', 'Control', 'C0072', 'MessageBox', 'SUB', 2), ('L002', 'Control', 'C0072', 'MessageBox', 'SUB', 2),
  ('L001', 'Control', 'C0073', 'MessageBox', '错误，代码：', 2), ('L002', 'Control', 'C0073', 'MessageBox', 'Error, code: ', 2),
  ('L001', 'Control', 'C0078', 'MessageBox', 'Atmos 左右', 2), ('L002', 'Control', 'C0078', 'MessageBox', 'Atmos L+R', 2),
  ('L001', 'Control', 'C0079', 'MessageBox', '左右', 2), ('L002', 'Control', 'C0079', 'MessageBox', 'L+R', 2),

  ('L001', 'FrmMessBox', 'T0001', 'MessageBox', '提示', 2), ('L002', 'FrmMessBox', 'T0001', 'MessageBox', 'Information', 2),
  ('L001', 'FrmMessBox', 'T0002', 'MessageBox', '询问', 2), ('L002', 'FrmMessBox', 'T0002', 'MessageBox', 'Question', 2),
  ('L001', 'FrmMessBox', 'T0003', 'MessageBox', '警告', 2), ('L002', 'FrmMessBox', 'T0003', 'MessageBox', 'Warning', 2),
  ('L001', 'FrmMessBox', 'M0002', 'MessageBox', '操作成功！', 2), ('L002', 'FrmMessBox', 'M0002', 'MessageBox', 'Done!', 2),
  ('L001', 'FrmMessBox', 'M0003', 'MessageBox', '确定恢复出厂设置吗？', 2), ('L002', 'FrmMessBox', 'M0003', 'MessageBox', 'Restore the factory settings?', 2),
  ('L001', 'FrmMessBox', 'M0005', 'MessageBox', '文件与当前设备不匹配！', 2), ('L002', 'FrmMessBox', 'M0005', 'MessageBox', 'The file does not match this device!', 2),
  ('L001', 'FrmMessBox', 'M0006', 'MessageBox', '确定复位EQ吗？', 2), ('L002', 'FrmMessBox', 'M0006', 'MessageBox', 'Reset the EQ?', 2),
  ('L001', 'FrmMessBox', 'M0007', 'MessageBox', '保存文件失败：', 2), ('L002', 'FrmMessBox', 'M0007', 'MessageBox', 'Saving the file failed: ', 2),
  ('L001', 'FrmMessBox', 'M0008', 'MessageBox', '设备未联机，不能使用预设！', 2), ('L002', 'FrmMessBox', 'M0008', 'MessageBox', 'The device is offline: presets cannot be used!', 2),
  ('L001', 'FrmMessBox', 'M0009', 'MessageBox', '是否将文件中的全部参数载入设备？', 2), ('L002', 'FrmMessBox', 'M0009', 'MessageBox', 'Load all settings from the file into the device?', 2),
  ('L001', 'FrmMessBox', 'M0010', 'MessageBox', '保存成功！', 2), ('L002', 'FrmMessBox', 'M0010', 'MessageBox', 'Saved successfully!', 2),
  ('L001', 'FrmMessBox', 'M0011', 'MessageBox', '确定调用该预设吗？', 2), ('L002', 'FrmMessBox', 'M0011', 'MessageBox', 'Recall this preset?', 2),
  ('L001', 'FrmMessBox', 'M0012', 'MessageBox', '确定删除该预设吗？', 2), ('L002', 'FrmMessBox', 'M0012', 'MessageBox', 'Delete this preset?', 2),
  ('L001', 'FrmMessBox', 'M0013', 'MessageBox', '开机预设不能删除！', 2), ('L002', 'FrmMessBox', 'M0013', 'MessageBox', 'The power-on preset cannot be deleted!', 2),
  ('L001', 'FrmMessBox', 'M0016', 'MessageBox', '设备未连接，无法通讯！', 2), ('L002', 'FrmMessBox', 'M0016', 'MessageBox', 'The device is not connected: cannot communicate!', 2),
  ('L001', 'FrmMessBox', 'M0023', 'MessageBox', '是否保存开机预设？', 2), ('L002', 'FrmMessBox', 'M0023', 'MessageBox', 'Save the power-on preset?', 2),
  ('L001', 'FrmMessBox', 'M0032', 'MessageBox', '是否将导入的文件发送到设备？', 2), ('L002', 'FrmMessBox', 'M0032', 'MessageBox', 'Send the imported settings to the device?', 2),
  ('L001', 'FrmMessBox', 'M0034', 'MessageBox', '旧密码与输入不一致！', 2), ('L002', 'FrmMessBox', 'M0034', 'MessageBox', 'The old password is wrong!', 2),
  ('L001', 'FrmMessBox', 'M0035', 'MessageBox', '预设已删除！', 2), ('L002', 'FrmMessBox', 'M0035', 'MessageBox', 'The preset has been deleted!', 2),
  ('L001', 'FrmMessBox', 'M0036', 'MessageBox', '密码长度不超过8位！', 2), ('L002', 'FrmMessBox', 'M0036', 'MessageBox', 'The password must not exceed 8 characters!', 2),
  ('L001', 'FrmMessBox', 'M0038', 'MessageBox', '所选预设为空！', 2), ('L002', 'FrmMessBox', 'M0038', 'MessageBox', 'The selected preset is empty!', 2),
  ('L001', 'FrmMessBox', 'M0046', 'MessageBox', '输入有误，请重新输入！', 2), ('L002', 'FrmMessBox', 'M0046', 'MessageBox', 'Invalid input, please enter it again!', 2),
  ('L001', 'FrmMessBox', 'M0049', 'MessageBox', '是否继续离线使用？', 2), ('L002', 'FrmMessBox', 'M0049', 'MessageBox', 'Continue offline?', 2),
  ('L001', 'FrmMessBox', 'M0050', 'MessageBox', '请选择预设位置！', 2), ('L002', 'FrmMessBox', 'M0050', 'MessageBox', 'Please choose a preset slot!', 2),
  ('L001', 'FrmMessBox', 'M0051', 'MessageBox', '预设名称太长！', 2), ('L002', 'FrmMessBox', 'M0051', 'MessageBox', 'The preset name is too long!', 2),
  ('L001', 'FrmMessBox', 'M0052', 'MessageBox', '该预设已有数据，是否覆盖？', 2), ('L002', 'FrmMessBox', 'M0052', 'MessageBox', 'This preset slot is in use. Overwrite it?', 2),
  ('L001', 'FrmMessBox', 'M0054', 'MessageBox', '登录密码不正确！', 2), ('L002', 'FrmMessBox', 'M0054', 'MessageBox', 'The login password is wrong!', 2),

  ('L001', 'FrmMain', 'btn_File', 'AppControl.MyImageButton', '文件', 1), ('L002', 'FrmMain', 'btn_File', 'AppControl.MyImageButton', 'File', 1),
  ('L001', 'FrmMain', 'btn_SaveAll', 'AppControl.MyImageButton', '保存全部', 1), ('L002', 'FrmMain', 'btn_SaveAll', 'AppControl.MyImageButton', 'Save All', 1),
  ('L001', 'Frm002', 'myLable1', 'AppControl.MyLable', '旁通', 1), ('L002', 'Frm002', 'myLable1', 'AppControl.MyLable', 'Bypass', 1),
  ('L001', 'Frm002', 'myLable2', 'AppControl.MyLable', '复位', 1), ('L002', 'Frm002', 'myLable2', 'AppControl.MyLable', 'Reset', 1),
  ('L001', 'Frm002', 'btn_Qvalue', 'AppClient.SelectButton', 'Q', 1), ('L002', 'Frm002', 'btn_Qvalue', 'AppClient.SelectButton', 'Q', 1),
  ('L001', 'Frm002', 'btn_dB', 'AppClient.SelectButton', 'dB', 1), ('L002', 'Frm002', 'btn_dB', 'AppClient.SelectButton', 'dB', 1),
  ('L001', 'Frm002', 'btn_Freq', 'AppClient.SelectButton', '频率', 1), ('L002', 'Frm002', 'btn_Freq', 'AppClient.SelectButton', 'FREQ', 1),
  ('L001', 'Frm003', 'btn_OFF', 'AppClient.SelectButton', '关闭', 1), ('L002', 'Frm003', 'btn_OFF', 'AppClient.SelectButton', 'OFF', 1),
  ('L001', 'Frm003', 'btn_Lp', 'AppClient.SelectButton', '低通', 1), ('L002', 'Frm003', 'btn_Lp', 'AppClient.SelectButton', 'LP', 1),
  ('L001', 'Frm003', 'btn_Hp', 'AppClient.SelectButton', '高通', 1), ('L002', 'Frm003', 'btn_Hp', 'AppClient.SelectButton', 'HP', 1),
  ('L001', 'Frm003', 'btn_Bp', 'AppClient.SelectButton', '带通', 1), ('L002', 'Frm003', 'btn_Bp', 'AppClient.SelectButton', 'BP', 1),
  ('L001', 'Frm003', 'btn_Read', 'AppClient.SelectButton', '读取', 1), ('L002', 'Frm003', 'btn_Read', 'AppClient.SelectButton', 'READ', 1),
  ('L001', 'Frm003', 'btn_Write', 'AppClient.SelectButton', '写入', 1), ('L002', 'Frm003', 'btn_Write', 'AppClient.SelectButton', 'WRITE', 1),
  ('L001', 'Frm003', 'btn_Delay', 'AppClient.SelectButton', '延时', 1), ('L002', 'Frm003', 'btn_Delay', 'AppClient.SelectButton', 'DELAY', 1),
  ('L001', 'Frm003', 'btn_Gain', 'AppClient.SelectButton', '增益', 1), ('L002', 'Frm003', 'btn_Gain', 'AppClient.SelectButton', 'GAIN', 1),
  ('L001', 'Frm005', 'myLable1', 'AppControl.MyLable', '相位', 1), ('L002', 'Frm005', 'myLable1', 'AppControl.MyLable', 'PHASE', 1),
  ('L001', 'Frm005', 'btn_inch', 'AppControl.SelectButton', '英寸', 1), ('L002', 'Frm005', 'btn_inch', 'AppControl.SelectButton', 'INCH', 1),
  ('L001', 'Frm005', 'btn_cm', 'AppControl.SelectButton', '厘米', 1), ('L002', 'Frm005', 'btn_cm', 'AppControl.SelectButton', 'CM', 1),
  ('L001', 'Frm005', 'btn_ms', 'AppControl.SelectButton', '毫秒', 1), ('L002', 'Frm005', 'btn_ms', 'AppControl.SelectButton', 'MS', 1),
  ('L001', 'Frm006', 'Frm006', 'AppClient.Frm006', '左右通道数据同步', 1), ('L002', 'Frm006', 'Frm006', 'AppClient.Frm006', 'Left/right channel sync', 1),
  ('L001', 'Frm006', 'myLable1', 'AppControl.MyLable', '联调前需要同步左右通道的数据，请选择同步方式：', 1),
  ('L002', 'Frm006', 'myLable1', 'AppControl.MyLable', 'Before linking, the left and right channels must hold the same data. Copy:', 1),
  ('L001', 'Frm006', 'btn_Ok', 'AppControl.MyBaseButton', '确定', 1), ('L002', 'Frm006', 'btn_Ok', 'AppControl.MyBaseButton', 'OK', 1),
  ('L001', 'Frm006', 'btn_Close', 'AppControl.MyBaseButton', '关闭', 1), ('L002', 'Frm006', 'btn_Close', 'AppControl.MyBaseButton', 'Close', 1),
  ('L001', 'Frm009', 'Frm009', 'AppClient.Frm009', '机器预设', 1), ('L002', 'Frm009', 'Frm009', 'AppClient.Frm009', 'Device presets', 1),
  ('L001', 'Frm009', 'myLable1', 'AppControl.MyLable', '预设：', 1), ('L002', 'Frm009', 'myLable1', 'AppControl.MyLable', 'Preset:', 1),
  ('L001', 'Frm009', 'myLable2', 'AppControl.MyLable', '请选择预设：', 1), ('L002', 'Frm009', 'myLable2', 'AppControl.MyLable', 'Choose a preset:', 1),
  ('L001', 'Frm009', 'btn_Save', 'AppControl.MyBaseButton', '保存', 1), ('L002', 'Frm009', 'btn_Save', 'AppControl.MyBaseButton', 'Save', 1),
  ('L001', 'Frm009', 'btn_Load', 'AppControl.MyBaseButton', '载入', 1), ('L002', 'Frm009', 'btn_Load', 'AppControl.MyBaseButton', 'Load', 1),
  ('L001', 'Frm009', 'btn_Close', 'AppControl.MyBaseButton', '关闭', 1), ('L002', 'Frm009', 'btn_Close', 'AppControl.MyBaseButton', 'Close', 1),
  ('L001', 'Frm009', 'btn_Del', 'AppControl.MyBaseButton', '删除', 1), ('L002', 'Frm009', 'btn_Del', 'AppControl.MyBaseButton', 'Delete', 1),
  ('L001', 'Frm010', 'Frm010', 'AppClient.Frm010', '警告', 1), ('L002', 'Frm010', 'Frm010', 'AppClient.Frm010', 'Warning', 1),
  ('L001', 'Frm010', 'myLable1', 'AppControl.MyLable', '请输入登录密码：', 1), ('L002', 'Frm010', 'myLable1', 'AppControl.MyLable', 'Enter the login password:', 1),
  ('L001', 'Frm010', 'btn_Ok', 'AppControl.MyBaseButton', '确定', 1), ('L002', 'Frm010', 'btn_Ok', 'AppControl.MyBaseButton', 'OK', 1),
  ('L001', 'Frm010', 'btn_Close', 'AppControl.MyBaseButton', '关闭', 1), ('L002', 'Frm010', 'btn_Close', 'AppControl.MyBaseButton', 'Close', 1),
  ('L001', 'Frm013', 'Frm013', 'AppClient.Frm013', '密码维护', 1), ('L002', 'Frm013', 'Frm013', 'AppClient.Frm013', 'Password', 1),
  ('L001', 'Frm013', 'myLable1', 'AppControl.MyLable', '原密码：', 1), ('L002', 'Frm013', 'myLable1', 'AppControl.MyLable', 'Old password:', 1),
  ('L001', 'Frm013', 'myLable2', 'AppControl.MyLable', '新密码：', 1), ('L002', 'Frm013', 'myLable2', 'AppControl.MyLable', 'New password:', 1),
  ('L001', 'Frm013', 'myLable3', 'AppControl.MyLable', '确认：', 1), ('L002', 'Frm013', 'myLable3', 'AppControl.MyLable', 'Confirm:', 1),
  ('L001', 'Frm013', 'btn_Ok', 'AppControl.MyBaseButton', '确定', 1), ('L002', 'Frm013', 'btn_Ok', 'AppControl.MyBaseButton', 'OK', 1),
  ('L001', 'Frm013', 'btn_Close', 'AppControl.MyBaseButton', '关闭', 1), ('L002', 'Frm013', 'btn_Close', 'AppControl.MyBaseButton', 'Close', 1),
  ('L001', 'FrmAbout', 'FrmAbout', 'AppClient.FrmAbout', '关于', 1), ('L002', 'FrmAbout', 'FrmAbout', 'AppClient.FrmAbout', 'About', 1),
  ('L001', 'FrmAbout', 'myLable11', 'AppControl.MyLable', '硬件版本：', 1), ('L002', 'FrmAbout', 'myLable11', 'AppControl.MyLable', 'Hardware Ver:', 1),
  ('L001', 'FrmAbout', 'myLable7', 'AppControl.MyLable', '软件版本：', 1), ('L002', 'FrmAbout', 'myLable7', 'AppControl.MyLable', 'Soft Ver:', 1),
  ('L001', 'FrmAbout', 'myLable1', 'AppControl.MyLable', '版权所有 © 2020', 1), ('L002', 'FrmAbout', 'myLable1', 'AppControl.MyLable', 'Copyright © 2020 All Rights Reserved', 1),
  ('L001', 'FrmAbout', 'btn_Close', 'AppControl.MyBaseButton', '确定', 1), ('L002', 'FrmAbout', 'btn_Close', 'AppControl.MyBaseButton', 'OK', 1),
  ('L001', 'FrmBar', 'lbl_text', 'AppControl.MyLable', '请稍候. . .', 1), ('L002', 'FrmBar', 'lbl_text', 'AppControl.MyLable', 'Please wait. . .', 1);

INSERT INTO SysLang (langid, frm, cname, ctype, ctext, tptext, texttype) VALUES
  ('L001', 'Frm003', 'btn_Del', 'AppControl.MyImageButton', '', '删除预设', 1),
  ('L002', 'Frm003', 'btn_Del', 'AppControl.MyImageButton', '', 'Delete Preset', 1);

COMMIT;
