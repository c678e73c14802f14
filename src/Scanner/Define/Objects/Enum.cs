/*
 * Enums for scanner field settings, each shown through EnumTypeConverter with Description text and
 * marked ExcludeDocumentation.
 */
using System.ComponentModel;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner.Define.Objects
{
	#region Bool
	/// <summary>
	/// Yes is 0 and No is 1, so default(Bool) is Yes.
	/// </summary>
	[TypeConverter(typeof(EnumTypeConverter)), ExcludeDocumentation]
	public enum Bool { [Description("Có")]Yes, [Description("Không")]No }
	#endregion

	#region FieldNames
	/// <summary>
	/// Values are implicit from 0 in declaration order, so inserting a member shifts the numbers of
	/// every member after it.
	/// </summary>
	[TypeConverter(typeof(EnumTypeConverter)), ExcludeDocumentation]
	public enum FieldNames { 
		[Description("Số báo danh")]SBD, 
		[Description("Mã đề")]Made, 
		[Description("Trả lời 1 đáp án")]Traloi1,
	[Description("Trả lời đúng sai")]TraloiDungSai,
	[Description("Trả lời số thực")]TraloiSo }
	#endregion

	#region TypeAnswer
	[TypeConverter(typeof(EnumTypeConverter)), ExcludeDocumentation]
	public enum TypeAnswer
	{
		/// <summary>
		/// Members are numbered 0 to 4 in order; Chucai, as 0, is the default.
		/// </summary>
		[Description("Chữ cái A,B,C....")]
		Chucai, [Description("Chữ số bắt đầu từ 0")]Chuso, [Description("Chữ số bắt đầu từ 1")]Chusotu1,
		[Description("Đúng sai")]DungSai,
		[Description("Số thực")]SoThuc
	}
	#endregion
	#region Direction
	[TypeConverter(typeof(EnumTypeConverter)), ExcludeDocumentation]
	public enum FieldDirection { [Description("Theo chiều ngang")]Ngang, [Description("Theo chiều dọc")]Doc }
	#endregion

}
