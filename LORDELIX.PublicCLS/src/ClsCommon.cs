/*
 * Gathers shared helpers that the client's forms call on a ClsCommon instance: RTF and text
 * conversion, Vietnamese accent stripping, fixed lookup tables for combo boxes, input checks that
 * warn through MsgBoxAdv, Crystal Reports parameter and viewer tweaks, ASTM message building and
 * parsing, PostgreSQL setup of the _dinhkem database, and XML or Base64 payloads built from
 * DataTables. Most methods keep no state. The only instance state is one BLLCLS.System object,
 * used by CheckColumn and GetLogo; the other database helpers create their own. The ASTM byte
 * builders share ReplaceStringVN, CopyByte and CalculateChecksum, and the XML export methods
 * rename and project the caller's DataTable before serialising it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DataHelper;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using LORDELIX.BLLCLS;
using Npgsql;
using System.Windows.Forms;
using System.Net;
using ExtendedRichTextBox;
using Janus.Windows.CalendarCombo;
using LibraryApp;
using ClsConnection = LibraryApp.ClsConnection;
using System.Xml;
using Newtonsoft.Json;
using Microsoft.VisualBasic.CompilerServices;
using Formatting = System.Xml.Formatting;

namespace LORDELIX.PublicCLS.Classes
{
	public class ClsCommon
	{
		/// <summary>
		/// Shared data-access object used by CheckColumn and GetLogo. It is created with the
		/// instance, so every ClsCommon carries its own.
		/// </summary>
		private BLLCLS.System objSystem = new BLLCLS.System();

		/// <summary>
		/// Round-trips through the DevExpress document server. The HTML string is loaded as UTF-8
		/// bytes, the loaded document is saved as RTF into a second stream, and those RTF bytes are
		/// read back as UTF-8 text.
		/// </summary>
		public string ConvertHtmlToRtf(string html)
		{
			RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer();
			using (MemoryStream htmlStream = new MemoryStream(Encoding.UTF8.GetBytes(html)))
			{
				richEditDocumentServer.LoadDocument(htmlStream, DocumentFormat.Html);
			}
			using (MemoryStream rtfStream = new MemoryStream())
			{
				richEditDocumentServer.SaveDocument(rtfStream, DocumentFormat.Rtf);
				// ToArray copies only the bytes actually written, so the returned text carries no
				// unused stream buffer.
				return Encoding.UTF8.GetString(rtfStream.ToArray());
			}
		}

		/// <summary>
		/// Parses RTF through a RichEditControl and returns its plain text with formatting removed.
		/// The input is always treated as RTF; ConvertRtfToTextNew is the variant that passes other
		/// text through unchanged.
		/// </summary>
		public string ConvertRtfToText(string rtfContent)
		{
			DevExpress.XtraRichEdit.RichEditControl richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
			richEditControl.RtfText = rtfContent;
			return richEditControl.Text;
		}

		public string ConvertRtfToTextNew(string input)
		{
			// Text is parsed only when its first non-blank characters are {\rtf. Null, empty and
			// plain text are returned unchanged, so the method works on columns that mix RTF and
			// plain notes.
			if (!string.IsNullOrEmpty(input) && input.TrimStart().StartsWith("{\\rtf"))
			{
				DevExpress.XtraRichEdit.RichEditControl richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
				richEditControl.RtfText = input;
				return richEditControl.Text;
			}
			return input;
		}

		public string NormalizeRtf(string rtf)
		{
			// Sửa TAHOMA
			rtf = rtf.Replace("Tahoma;", "Times New Roman;");
			// 1. Xóa các mã Unicode không hợp lệ
			rtf = removeInvalidUnicodeCharacters(rtf);
			// 2. Chuẩn hóa font
			rtf = Regex.Replace(rtf, @"\\f[0-9]+\\froman[^;]*;", @"\f0\froman\fprq2\fcharset0 Times New Roman;");
			// 4. Xử lý các ký tự tiếng Việt có dấu
			rtf = normalizeVietnameseCharacters(rtf);
			// 5. Xóa các mã RTF không cần thiết
			rtf = removeUnnecessaryRTFCode(rtf);
			return rtf;
		}

		private string removeInvalidUnicodeCharacters(string input)
		{
			// Loại bỏ các mã Unicode không hợp lệ
			return Regex.Replace(input, @"\\u[^a-zA-Z0-9\-]", "");
		}

		private string normalizeVietnameseCharacters(string input)
		{
			input = input.Replace(@"\u7843?", "ả")
				.Replace(@"\u7907?", "ợ")
				.Replace(@"\u7849?", "ẩ")
				.Replace(@"\u7841?", "ạ")
				.Replace(@"\u7845?", "ấ")
				.Replace(@"\u7909?", "ụ")
				.Replace(@"\u7911?", "ủ")
				.Replace(@"\u790b?", "ó")
				.Replace(@"\u790f?", "ô")
				.Replace(@"\u7903?", "ở")
				.Replace(@"\u7913?", "ứ")
				.Replace(@"\u7915?", "ừ")
				.Replace(@"\u7917?", "ử")
				.Replace(@"\u7919?", "ữ")
				.Replace(@"\u791b?", "à")
				.Replace(@"\u791d?", "ò")
				.Replace(@"\u791f?", "ớ")
				.Replace(@"\u7921?", "ự")
				.Replace(@"\u7923?", "ỳ")
				.Replace(@"\u7925?", "ỵ")
				.Replace(@"\u7927?", "ỷ");

			return input; // Xử lý tiếng Việt có dấu
		}

		/// <summary>
		/// Each pattern needs the control word to be followed directly by a semicolon. A plain \par
		/// paragraph mark, with no semicolon after it, is left untouched.
		/// </summary>
		private string removeUnnecessaryRTFCode(string rtf)
		{
			// Loại bỏ các mã RTF không cần thiết như \cf0, \dn1, ...
			rtf = Regex.Replace(rtf, @"\\cf[0-9]+;", "");  // Loại bỏ \cf0;
			rtf = Regex.Replace(rtf, @"\\dn1;", "");      // Loại bỏ \dn1;
			rtf = Regex.Replace(rtf, @"\\par;", "");      // Loại bỏ \par;
			return rtf;
		}

		/// <summary>
		/// Encrypts UTF-8 text with TripleDES in CBC mode with PKCS7 padding and returns the result
		/// as Base64. The key is the MD5 hash of secretKey, and the IV is the fixed eight-byte
		/// array created here. DecryptTripleDES rebuilds both the same way, so changing either side
		/// alone makes earlier ciphertext unreadable.
		/// </summary>
		public string EncryptTripleDES(string textToEncrypt, string secretKey)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(textToEncrypt);
			byte[] iv = new byte[8];
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			// MD5 always yields 16 bytes, which TripleDES accepts as a two-part key. Any secretKey
			// length, even a single character, therefore gives a valid key.
			byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
			md5.Clear();
			TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
			tripleDes.Key = key;
			tripleDes.Mode = CipherMode.CBC;
			tripleDes.IV = iv;
			tripleDes.Padding = PaddingMode.PKCS7;
			ICryptoTransform cryptoTransform = tripleDes.CreateEncryptor();
			// PKCS7 always adds one to eight bytes, so the ciphertext length is the input length
			// rounded up to the next multiple of eight: 5 input bytes give 8, and 8 give 16.
			byte[] encrypted = cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length);
			tripleDes.Clear();
			return Convert.ToBase64String(encrypted, 0, encrypted.Length);
		}

		/// <summary>
		/// Reverses EncryptTripleDES by decoding the Base64 text, decrypting with the same
		/// MD5-derived key and fixed IV, and reading the bytes back as UTF-8. Text that is not
		/// valid Base64 throws FormatException. A wrong secretKey usually fails the padding check
		/// and throws CryptographicException.
		/// </summary>
		public string DecryptTripleDES(string textToDecrypt, string secretKey)
		{
			byte[] encrypted = Convert.FromBase64String(textToDecrypt);
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
			md5.Clear();
			TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
			byte[] iv = new byte[8];
			tripleDes.Key = key;
			tripleDes.Mode = CipherMode.CBC;
			tripleDes.IV = iv;
			tripleDes.Padding = PaddingMode.PKCS7;
			ICryptoTransform cryptoTransform = tripleDes.CreateDecryptor();
			byte[] decrypted = cryptoTransform.TransformFinalBlock(encrypted, 0, encrypted.Length);
			tripleDes.Clear();
			return Encoding.UTF8.GetString(decrypted);
		}

		/// <summary>
		/// Quarter selector: four rows whose id and name are both the strings "1" to "4". The catch
		/// only rethrows.
		/// </summary>
		public System.Data.DataTable GetCBO_Qui()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				for (int i = 1; i <= 4; i++)
				{
					System.Data.DataRow dataRow = dataTable.NewRow();
					dataRow["id"] = i.ToString();
					dataRow["name"] = i.ToString();
					dataTable.Rows.Add(dataRow);
				}
				return dataTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Month selector: twelve rows whose id and name are both the strings "1" to "12".
		/// </summary>
		public System.Data.DataTable GetCBO_Thang()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				for (int i = 1; i <= 12; i++)
				{
					System.Data.DataRow dataRow = dataTable.NewRow();
					dataRow["id"] = i.ToString();
					dataRow["name"] = i.ToString();
					dataTable.Rows.Add(dataRow);
				}
				return dataTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Report-period choices keyed by the short codes tg, qi, 6t, 9t and 12t, which callers
		/// compare against. The names are the labels shown in the combo.
		/// </summary>
		public System.Data.DataTable GetLoaiBaoCao()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["id"] = "tg";
				dataRow["name"] = "BC Tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "qi";
				dataRow["name"] = "BC Quí";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "6t";
				dataRow["name"] = "BC 6 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "9t";
				dataRow["name"] = "BC 9 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "12t";
				dataRow["name"] = "BC năm";
				dataTable.Rows.Add(dataRow);
				return dataTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Longer period list, in display order: a month entry, the four quarters as q1 to q4, the
		/// 3, 6 and 9 month spans, and the year as 12t.
		/// </summary>
		public System.Data.DataTable GetLoaiBaoCaoFull()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["id"] = "tg";
				dataRow["name"] = "Tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q1";
				dataRow["name"] = "Quý I";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q2";
				dataRow["name"] = "Quý II";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q3";
				dataRow["name"] = "Quý III";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q4";
				dataRow["name"] = "Quý IV";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "3t";
				dataRow["name"] = "3 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "6t";
				dataRow["name"] = "6 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "9t";
				dataRow["name"] = "9 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "12t";
				dataRow["name"] = "Năm";
				dataTable.Rows.Add(dataRow);
				return dataTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same list as GetLoaiBaoCaoFull with one extra row, id tg2, placed before tg so that it
		/// is the first choice shown.
		/// </summary>
		public System.Data.DataTable GetLoaiBaoCaoFull2()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["id"] = "tg2";
				dataRow["name"] = "Tháng hiện tại";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "tg";
				dataRow["name"] = "Tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q1";
				dataRow["name"] = "Quý I";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q2";
				dataRow["name"] = "Quý II";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q3";
				dataRow["name"] = "Quý III";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q4";
				dataRow["name"] = "Quý IV";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "3t";
				dataRow["name"] = "3 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "6t";
				dataRow["name"] = "6 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "9t";
				dataRow["name"] = "9 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "12t";
				dataRow["name"] = "Năm";
				dataTable.Rows.Add(dataRow);
				return dataTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Splits on ch, drops empty pieces and rejoins with semicolons, so "A,,B," with ',' gives
		/// "A;B". Pieces are not trimmed, so a lone space between two separators survives as its
		/// own entry.
		/// </summary>
		public string PrepareCharacter(string stSource, char ch)
		{
			string[] parts = stSource.Split(ch);
			parts = parts.Where((string x) => !string.IsNullOrEmpty(x)).ToArray();
			return string.Join(";", parts);
		}

		/// <summary>
		/// Normalises a code list: splits on the first character of ch, trims each code, drops
		/// empties and repeats, then joins with the whole ch string. "A01; B02;A01;" with ";" gives
		/// "A01;B02". An empty ch throws IndexOutOfRangeException.
		/// </summary>
		public string GomBenhICD10(string stSource, string ch)
		{
			string[] codes = stSource.Split(ch[0]);
			codes = codes.Select((string e) => e.Trim()).ToArray();
			codes = codes.Where((string x) => !string.IsNullOrEmpty(x)).ToArray();
			codes = codes.Distinct().ToArray();
			return string.Join(ch.ToString(), codes);
		}

		/// <summary>
		/// Builds the secondary code list: ma_benh2 is cleaned by GomBenhICD10, then every entry
		/// equal to ma_benh1 is removed. With ma_benh1 "A01" and ma_benh2 "A01; B02;B02" the result
		/// is "B02". The comparison is exact and ma_benh1 is not trimmed, so a ma_benh1 of " A01"
		/// removes nothing.
		/// </summary>
		public string GomMaICD10(string ma_benh1, string ma_benh2)
		{
			string maBenh = GomBenhICD10(ma_benh2, ";");
			string[] codes = maBenh.Split(';');
			codes = codes.Where((string x) => x != ma_benh1).ToArray();
			return string.Join(";", codes);
		}

		/// <summary>
		/// Serialises data with Json.NET unless it equals default(T); in that case the result is
		/// the empty string. For value types this also covers 0 or false. With isEmptyToNull, the
		/// output "{}" becomes the text "null", but the empty result for a default value stays
		/// empty.
		/// </summary>
		public string FromClassJson<T>(T data, bool isEmptyToNull = false, JsonSerializerSettings jsonSettings = null)
		{
			string json = string.Empty;
			if (!EqualityComparer<T>.Default.Equals(data, default(T)))
			{
				json = JsonConvert.SerializeObject(data, jsonSettings);
			}
			// Example: an object with no serialised properties produces "{}", which isEmptyToNull
			// turns into "null".
			return isEmptyToNull ? ((!(json == "{}")) ? json : "null") : json;
		}

		/// <summary>
		/// Returns default(T) for null or empty text. Otherwise the text is deserialised with the
		/// given settings, or with Json.NET defaults when none are passed. Malformed JSON throws.
		/// </summary>
		public T ToClassJson<T>(string data, JsonSerializerSettings jsonSettings = null)
		{
			T result = default(T);
			if (!string.IsNullOrEmpty(data))
			{
				result = ((jsonSettings == null) ? JsonConvert.DeserializeObject<T>(data) : JsonConvert.DeserializeObject<T>(data, jsonSettings));
			}
			return result;
		}

		/// <summary>
		/// Builds a table with one column per public property of TSource, in the order
		/// GetProperties returns them. Nullable&lt;T&gt; property types are unwrapped because a
		/// DataColumn cannot have a Nullable type. Each item of source becomes one row.
		/// </summary>
		public System.Data.DataTable ConvertToDataTable<TSource>(IEnumerable<TSource> source)
		{
			PropertyInfo[] props = typeof(TSource).GetProperties();
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.Columns.AddRange((from p in props
										select new System.Data.DataColumn(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToArray());
			source.ToList().ForEach(delegate (TSource i)
			{
				// Values are read by reflection in the same property order as the columns, so each
				// value lands in its own column.
				dataTable.Rows.Add((from p in props
									select p.GetValue(i, null)).ToArray());
			});
			return dataTable;
		}

		/// <summary>
		/// Formats a count of seconds as "HH giờ MM phút SS giây". Hours come from floor(second /
		/// 3600), minutes from floor of the remaining seconds over 60, and seconds from the input
		/// modulo 60. Example 3725: hours 1, remainder 125, minutes 2, seconds 5, giving "01 giờ 02
		/// phút 05 giây". Inputs below 60 take the short branch, so 45 gives "00 giờ 00 phút 45
		/// giây".
		/// </summary>
		public string ConvertToStringHourMinuteSecond(decimal second)
		{
			decimal hours = default(decimal);
			decimal minutes = default(decimal);
			decimal amount = second;
			if (amount >= 60m)
			{
				while (amount >= 60m)
				{
					amount = Math.Floor((amount / 3600m));
					if (amount > 60m)
					{
						hours += 1m;
					}
				}
				hours += amount;
				decimal remainder = second - hours * 3600m;
				while (remainder >= 60m)
				{
					remainder = Math.Floor((remainder / 60m));
					if (remainder > 60m)
					{
						minutes += 1m;
					}
				}
				minutes += remainder;
				// Seconds are taken from the original input, not from the remainder: 3725 - 62 *
				// 60 = 5.
				decimal seconds = second - Math.Floor((second / 60m)) * 60m;
				return hours.ToString("00") + " giờ " + minutes.ToString("00") + " phút " + seconds.ToString("00") + " giây";
			}
			return "00 giờ 00 phút " + amount.ToString("00") + " giây";
		}

		/// <summary>
		/// Returns the text after the last dot. A name with no dot returns the whole name, so
		/// "report" gives "report", while "a.tar.gz" gives "gz". Blank names give an empty string,
		/// and null throws.
		/// </summary>
		public string GetExtensionFile(string filename)
		{
			string result = "";
			if (filename.Trim().Length > 0)
			{
				string[] parts = filename.Split('.');
				if (parts.GetLength(0) > 0)
				{
					result = parts[parts.GetLength(0) - 1];
				}
			}
			return result;
		}

		/// <summary>
		/// Decides whether report viewing is blocked at the current server hour. The camxembaocao
		/// parameter holds ranges such as "12-13;17-24". An hour h is blocked when from &lt;= h
		/// &lt; to and to is above zero. With that value, hours 12 and 17 to 23 are blocked but
		/// hour 13 is not. An empty parameter blocks nothing.
		/// </summary>
		public bool CheckThoiGianCam()
		{
			bool result = false;
			string thamSo = ClsThamSo.GetThamSo("camxembaocao");
			thamSo = thamSo.Trim();
			if (!thamSo.Equals(""))
			{
				// The hour comes from the database server clock, not from the local machine. If
				// that read fails, GetCurrentDateTime2 has already shown an error and returns hour
				// 0.
				int hour = GetCurrentDateTime2().Hour;
				string[] ranges = thamSo.Split(';');
				if (ranges.GetLength(0) > 0)
				{
					bool invalid = false;
					foreach (string item in ranges)
					{
						string range = item.Trim();
						string[] bounds = range.Split('-');
						// An entry without a dash, such as "12", is skipped rather than reported
						// as invalid.
						if (bounds.GetLength(0) <= 1)
						{
							continue;
						}
						string fromText = bounds[0];
						string toText = bounds[1];
						int fromHour = 0;
						int toHour = 0;
						try
						{
							fromHour = int.Parse(fromText);
						}
						catch
						{
							// A bound that fails to parse stays 0. A bad start therefore means
							// "from 0", while a bad end fails the to > 0 test and turns off that
							// range.
							invalid = true;
						}
						try
						{
							toHour = int.Parse(toText);
						}
						catch
						{
							invalid = true;
						}
						if (toHour > 0 && fromHour <= hour && hour < toHour)
						{
							result = true;
							// The first matching range ends the scan, so entries after it are not
							// checked for format errors.
							break;
						}
					}
					// The warning appears even when a valid range matched and true is returned.
					if (invalid)
					{
						MsgBoxAdv.Warning("Giá trị tham số [Thời gian cấm xem báo cáo] không hợp lệ!\nVui lòng liên hệ quản trị phần mềm để biết thông tin chi tiết.");
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a table holding what the grid currently shows. The values behind each grid data
		/// row are copied into a new table with the schema of dataSource's default view. Each grid
		/// row's DataRow is cast to DataRowView, so the grid must be bound through a DataView.
		/// </summary>
		public System.Data.DataTable ConvertGridEXRow(GridEX dg, System.Data.DataTable dataSource)
		{
			// The starting result is a full copy of the default view, with its filter and sort
			// applied. It is returned as it is when the grid reports records but GetDataRows
			// yields none.
			System.Data.DataTable dataTable = dataSource.DefaultView.ToTable().Copy();
			GridEXRow[] dataRows = dg.GetDataRows();
			if (dg.RecordCount > 0)
			{
				if (dataRows.GetLength(0) > 0)
				{
					dataTable.Clear();
					dataTable = dataSource.DefaultView.ToTable().Copy()
						.Clone();
					foreach (GridEXRow gridEXRow in dataRows)
					{
						System.Data.DataRow dataRow = dataTable.NewRow();
						// ItemArray copies values by position, so the grid's source row and the
						// view table must keep the same column order.
						dataRow.ItemArray = ((DataRowView)gridEXRow.DataRow).Row.ItemArray;
						dataTable.Rows.Add(dataRow);
					}
				}
			}
			else
			{
				dataTable.Clear();
				// With no records, the result is an empty table with dataSource's schema.
				dataTable = dataSource.Clone();
			}
			return dataTable;
		}

		/// <summary>
		/// When the control's trimmed text is blank, warns "&lt;name&gt; không thể rỗng.", clears
		/// any whitespace, focuses the control and returns true. Otherwise it returns false with no
		/// side effects.
		/// </summary>
		public bool IsNullText(Control ctrl, string name)
		{
			bool result = false;
			if (ctrl.Text.Trim().Equals(""))
			{
				result = true;
				MsgBoxAdv.Warning(name + " không thể rỗng.");
				ctrl.Text = "";
				ctrl.Focus();
			}
			return result;
		}

		/// <summary>
		/// Asks the database layer whether columnName exists in tableName. Any exception is shown
		/// as a data-read error and returned as false, so callers cannot tell a failure apart from
		/// a missing column.
		/// </summary>
		public bool CheckColumn(string tableName, string columnName)
		{
			bool result = false;
			try
			{
				result = objSystem.CheckColumn(tableName, columnName);
				return result;
			}
			catch (Exception ex)
			{
				ErrorGetData(ex);
				return result;
			}
		}

		/// <summary>
		/// Fixed warning shown when a pathology entry has no description.
		/// </summary>
		public void NotMoTaBenhLy()
		{
			MsgBoxAdv.Warning("Bệnh lý này chưa có mô tả.");
		}

		/// <summary>
		/// Fixed warning shown when the pathology entry does not exist.
		/// </summary>
		public void NotBenhLy()
		{
			MsgBoxAdv.Warning("Chưa tồn tại bệnh lý!\nVui lòng kiểm tra lại.");
		}

		/// <summary>
		/// Checks an n-by-2 array of (Control, label) pairs in order and stops at the first blank
		/// one. That control gets the same warning, clearing and focus as in the single-control
		/// overload. Elements are cast directly, so a wrong element type throws
		/// InvalidCastException.
		/// </summary>
		public bool IsNullText(object[,] objText)
		{
			bool result = false;
			for (int i = 0; i < objText.GetLength(0); i++)
			{
				Control control = (Control)objText[i, 0];
				string label = (string)objText[i, 1];
				if (control.Text.Trim().Equals(""))
				{
					result = true;
					MsgBoxAdv.Warning(label + " không thể rỗng.");
					control.Text = "";
					control.Focus();
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Checks (NumericEditBox, label) pairs in order. A negative value warns that it must be
		/// greater than zero, and zero warns that it was not entered. The first failure focuses its
		/// box and returns true.
		/// </summary>
		public bool IsNullValue(object[,] objText)
		{
			bool result = false;
			for (int i = 0; i < objText.GetLength(0); i++)
			{
				NumericEditBox numericEditBox = (NumericEditBox)objText[i, 0];
				string label = (string)objText[i, 1];
				// Negative values are checked before zero, so each box gets at most one message. A
				// null Value converts to 0 and counts as not entered.
				if (Convert.ToDouble(numericEditBox.Value) < 0.0)
				{
					result = true;
					// ToProper with false capitalises only the first letter of the label for the
					// start of the sentence.
					MsgBoxAdv.Warning(ToProper(label, false) + " phải lớn hơn không.");
					numericEditBox.Focus();
					break;
				}
				if (Convert.ToDouble(numericEditBox.Value) == 0.0)
				{
					result = true;
					MsgBoxAdv.Warning("Chưa nhập " + label + ".");
					numericEditBox.Focus();
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Phương thức làm thay đổi định dạng của thuộc tính bằng cách viết hoa ký tự đầu tiên của từ.
		/// </summary>
		/// <param name="str">Giá trị kiểu chuỗi ký tự.</param>
		/// <param name="flag">Giá trị kiểu logic (false: CapFirstLetter; true: CapWord).</param>
		public string ToProper(string str, bool flag)
		{
			// The input is trimmed and lower-cased first. "  hELLO wORLD " therefore gives "Hello
			// world" with flag false, and "Hello World" with flag true through the current
			// culture's ToTitleCase. A blank input gives "", and null throws.
			string lower = str.Trim();
			lower = lower.ToLower();
			if (flag)
			{
				return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(lower);
			}
			return (lower.Length > 0) ? (lower.Substring(0, 1).ToUpper() + lower.Substring(1, lower.Length - 1).ToLower()) : "";
		}

		/// <summary>
		/// Asks for delete confirmation with name embedded in the question, and returns the user's
		/// choice.
		/// </summary>
		public bool Delete(string name)
		{
			return MsgBoxAdv.Confirm("Bạn đồng ý xoá " + name + " này?");
		}

		/// <summary>
		/// Asks whether to leave without saving; true means the data is not saved.
		/// </summary>
		public bool CancelSave()
		{
			return MsgBoxAdv.Confirm("Không lưu dữ liệu?");
		}

		/// <summary>
		/// Common handler for failed reads: shows a fixed server-data error together with the
		/// exception details.
		/// </summary>
		public void ErrorGetData(Exception ex)
		{
			MsgBoxAdv.Error("Thông báo", "Lỗi lấy dữ liệu từ Server.", ex);
		}

		public string CleanInput(string strIn)
		{
			try
			{
				return Regex.Replace(strIn, "[^\\w\\.@-]", "", RegexOptions.None);
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Finds PostgreSQL SQLSTATE 23505, a unique-constraint violation, by searching the
		/// exception message and shows an "already exists" warning for it. Other errors show the
		/// generic add or edit failure. The check depends on the message keeping that code and
		/// English wording.
		/// </summary>
		public void ErrorInsert(string name, Exception ex)
		{
			string message = ex.Message;
			if (message.Contains("23505: duplicate key value"))
			{
				MsgBoxAdv.Warning(name + " này đã tồn tại.\nVui lòng kiểm tra lại.");
			}
			else
			{
				MsgBoxAdv.Error("Thông báo", "Không thể thêm mới/hiệu chỉnh dữ liệu.", ex);
			}
		}

		public void ErrorUpdate(Exception ex)
		{
			MsgBoxAdv.Error("Thông báo", "Không thể cập nhật dữ liệu.", ex);
		}

		/// <summary>
		/// Finds SQLSTATE 23503, the foreign-key violation raised when a row to delete is still
		/// referenced, and warns that the item is in use. When add is not empty, the warning also
		/// names what uses the item. Other errors show the generic delete failure. add must not be
		/// null.
		/// </summary>
		public void ErrorDelete(string name, string add, Exception ex)
		{
			string message = ex.Message;
			if (message.Contains("23503: update or delete on table"))
			{
				if (add.Equals(""))
				{
					MsgBoxAdv.Warning(name + " đã được sử dụng.\nVui lòng kiểm tra lại.");
				}
				else
				{
					MsgBoxAdv.Warning(name + " đã được sử dụng cho " + add + ".\nVui lòng kiểm tra lại.");
				}
			}
			else
			{
				MsgBoxAdv.Error("Thông báo", "Không thể xoá dữ liệu.", ex);
			}
		}

		/// <summary>
		/// Turns off the grid's own message for every error, then shows a replacement warning only
		/// for the wrong-row-number case. Any other grid error therefore shows no message.
		/// </summary>
		public void ErrorGridNumberRecord(Janus.Windows.GridEX.ErrorEventArgs e)
		{
			e.DisplayErrorMessage = false;
			string errorMessage = e.ErrorMessage;
			if (errorMessage.StartsWith("You can't go to the specified record"))
			{
				MsgBoxAdv.Warning("Anh/Chị nhập sai số dòng.");
			}
		}

		/// <summary>
		/// Enables every given control when the grid has rows and disables them all when it has
		/// none.
		/// </summary>
		public void SetEnableControl(GridEX grid, Control[] ctrl)
		{
			if (grid.RowCount == 0)
			{
				foreach (Control control in ctrl)
				{
					control.Enabled = false;
				}
			}
			else
			{
				foreach (Control control in ctrl)
				{
					control.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Toggles ReadOnly and sets the background to the system Control color when locked or the
		/// Window color when editable, so locked boxes look disabled while their text can still be
		/// selected.
		/// </summary>
		public void SetReadOnlyTextBox(TextBox[] arrTXT, bool editable)
		{
			foreach (TextBox textBox in arrTXT)
			{
				textBox.ReadOnly = !editable;
				if (!editable)
				{
					textBox.BackColor = SystemColors.Control;
				}
				else
				{
					textBox.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same read-only and background pattern for Janus EditBox controls.
		/// </summary>
		public void SetReadOnlyEditBox(EditBox[] arrTXT, bool editable)
		{
			foreach (EditBox editBox in arrTXT)
			{
				editBox.ReadOnly = !editable;
				if (!editable)
				{
					editBox.BackColor = SystemColors.Control;
				}
				else
				{
					editBox.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for CalendarCombo date pickers.
		/// </summary>
		public void SetReadOnlyCalendarCombo(CalendarCombo[] arrTXT, bool editable)
		{
			foreach (CalendarCombo calendarCombo in arrTXT)
			{
				calendarCombo.ReadOnly = !editable;
				if (!editable)
				{
					calendarCombo.BackColor = SystemColors.Control;
				}
				else
				{
					calendarCombo.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for MultiColumnCombo controls.
		/// </summary>
		public void SetReadOnlyMultiColumnCombo(MultiColumnCombo[] arrTXT, bool editable)
		{
			foreach (MultiColumnCombo multiColumnCombo in arrTXT)
			{
				multiColumnCombo.ReadOnly = !editable;
				if (!editable)
				{
					multiColumnCombo.BackColor = SystemColors.Control;
				}
				else
				{
					multiColumnCombo.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for UIComboBox controls.
		/// </summary>
		public void SetReadOnlyUIComboBox(UIComboBox[] arrTXT, bool editable)
		{
			foreach (UIComboBox comboBox in arrTXT)
			{
				comboBox.ReadOnly = !editable;
				if (!editable)
				{
					comboBox.BackColor = SystemColors.Control;
				}
				else
				{
					comboBox.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for RichTextBoxPrintCtrl controls.
		/// </summary>
		public void SetReadOnlyRichTextBox(RichTextBoxPrintCtrl[] arrTXT, bool editable)
		{
			foreach (RichTextBoxPrintCtrl richTextBoxPrintCtrl in arrTXT)
			{
				richTextBoxPrintCtrl.ReadOnly = !editable;
				if (!editable)
				{
					richTextBoxPrintCtrl.BackColor = SystemColors.Control;
				}
				else
				{
					richTextBoxPrintCtrl.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for NumericEditBox controls.
		/// </summary>
		public void SetReadOnlyNumericEditBox(NumericEditBox[] arrTXT, bool editable)
		{
			foreach (NumericEditBox numericEditBox in arrTXT)
			{
				numericEditBox.ReadOnly = !editable;
				if (!editable)
				{
					numericEditBox.BackColor = SystemColors.Control;
				}
				else
				{
					numericEditBox.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Same pattern for IntegerUpDown controls.
		/// </summary>
		public void SetReadOnlyIntegerUpDown(IntegerUpDown[] arrTXT, bool editable)
		{
			foreach (IntegerUpDown integerUpDown in arrTXT)
			{
				integerUpDown.ReadOnly = !editable;
				if (!editable)
				{
					integerUpDown.BackColor = SystemColors.Control;
				}
				else
				{
					integerUpDown.BackColor = SystemColors.Window;
				}
			}
		}

		/// <summary>
		/// Sets Enabled to the same value on every control.
		/// </summary>
		public void SetEnableControl(Control[] ctrl, bool enabled)
		{
			foreach (Control control in ctrl)
			{
				control.Enabled = enabled;
			}
		}

		/// <summary>
		/// Clears each control's data bindings before blanking its text, so the empty string is not
		/// written back into a bound data source.
		/// </summary>
		public void SetNullTextField(Control[] ctrl)
		{
			foreach (Control control in ctrl)
			{
				control.DataBindings.Clear();
				control.Text = "";
			}
		}

		/// <summary>
		/// Same clearing, applied only when the grid has no records; otherwise the controls keep
		/// showing the current row's values.
		/// </summary>
		public void SetNullTextField(GridEX grid, Control[] ctrl)
		{
			if (grid.RecordCount == 0)
			{
				foreach (Control control in ctrl)
				{
					control.DataBindings.Clear();
					control.Text = "";
				}
			}
		}

		/// <summary>
		/// Converts an n-by-2 array of (name, value) pairs into Crystal Reports ParameterFields,
		/// with one discrete current value per field. A null name becomes an empty string.
		/// SetParameterReport applies the same pairs directly to a report object instead.
		/// </summary>
		public ParameterFields GetParameterFields(object[,] para)
		{
			ParameterFields parameterFields = new ParameterFields();
			for (int i = 0; i < para.GetLength(0); i++)
			{
				ParameterField parameterField = new ParameterField();
				parameterField.Name = ((para[i, 0] != null) ? para[i, 0].ToString() : "");
				ParameterDiscreteValue parameterDiscreteValue = new ParameterDiscreteValue();
				parameterDiscreteValue.Value = para[i, 1];
				parameterField.CurrentValues.Add(parameterDiscreteValue);
				parameterFields.Add(parameterField);
			}
			return parameterFields;
		}

		/// <summary>
		/// Sets each (name, value) pair on the report in array order, passing a null name as an
		/// empty string.
		/// </summary>
		public void SetParameterReport(ReportClass rpt, object[,] para)
		{
			for (int i = 0; i < para.GetLength(0); i++)
			{
				rpt.SetParameterValue((para[i, 0] != null) ? para[i, 0].ToString() : "", para[i, 1]);
			}
		}

		/// <summary>
		/// Copies the first current value of each field into the report. A null item, or an item
		/// with null CurrentValues, throws ArgumentException naming the field. Only the first value
		/// is used, so any further values of a field are not passed.
		/// </summary>
		public void SetParameterFields(ReportClass rpt, ParameterFields paramFields)
		{
			if (paramFields == null)
			{
				throw new ArgumentNullException("paramFields", "The ParameterFields object is null.");
			}
			foreach (ParameterField item in (ArrayList)paramFields)
			{
				if (item != null && item.CurrentValues != null)
				{
					string name = item.Name;
					object value = item.CurrentValues[0];
					rpt.SetParameterValue(name, value);
					continue;
				}
				throw new ArgumentException("Invalid parameter or value for parameter: " + ((item != null) ? item.Name : null));
			}
		}

		/// <summary>
		/// Hides or shows the tab strip of a Crystal Reports viewer. Hiding shrinks the tab headers
		/// to 0 by 1 pixels in fixed-size button mode so they take no visible space. Showing
		/// restores 67 by 18 tabs in normal mode.
		/// </summary>
		public void ViewerTabs(CrystalReportViewer viewer, bool visible)
		{
			foreach (Control control in viewer.Controls)
			{
				if (control is PageView)
				{
					// Only the first child of each PageView is used, and it is cast to TabControl
					// directly.
					TabControl tabControl = (TabControl)((PageView)control).Controls[0];
					if (!visible)
					{
						tabControl.ItemSize = new Size(0, 1);
						tabControl.SizeMode = TabSizeMode.Fixed;
						tabControl.Appearance = TabAppearance.Buttons;
					}
					else
					{
						tabControl.ItemSize = new Size(67, 18);
						tabControl.SizeMode = TabSizeMode.Normal;
						tabControl.Appearance = TabAppearance.Normal;
					}
				}
			}
		}

		/// <summary>
		/// Thay tên báo cáo
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="newName"></param>
		public void ReplaceReportName(CrystalReportViewer viewer, string newName)
		{
			if (viewer == null)
				throw new ArgumentNullException("viewer");

			// Finds the PageView and its TabControl by type name, then renames the first tab
			// titled exactly "Main Report" (case-sensitive) and returns. If no tab has that title,
			// nothing changes.
			foreach (Control control in viewer.Controls)
			{
				if (string.Compare(control.GetType().Name, "PageView", true, CultureInfo.InvariantCulture) == 0)
				{
					foreach (Control control2 in control.Controls)
					{
						if (string.Compare(control2.GetType().Name, "TabControl", true, CultureInfo.InvariantCulture) == 0)
						{
							TabControl tc = (TabControl)control2;
							foreach (TabPage page in tc.TabPages)
							{
								if (string.Compare(page.Text, "Main Report", false, CultureInfo.InvariantCulture) == 0)
								{
									page.Text = newName;
									return;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps one Vietnamese vowel carrying any diacritic, or Đ and đ, to its base ASCII letter
		/// in the same case. Any other character, plain ASCII included, returns an empty string,
		/// which ReplaceStringVN reads as "no mapping".
		/// </summary>
		public string ReplaceCharVN(char strVN)
		{
			char[] lowerA = new char[17]
			{
	'â',
	'ầ',
	'ẩ',
	'ậ',
	'ấ',
	'ẫ',
	'ă',
	'ằ',
	'ẳ',
	'ặ',
	'ắ',
	'ẵ',
	'à',
	'ả',
	'ạ',
	'á',
	'ã'
			};
			char[] lowerE = new char[11]
			{
	'ê',
	'ề',
	'ể',
	'ệ',
	'ế',
	'ễ',
	'è',
	'ẻ',
	'ẹ',
	'é',
	'ẽ'
			};
			char[] lowerI = new char[5]
			{
	'ì',
	'ỉ',
	'ị',
	'í',
	'ĩ'
			};
			char[] lowerO = new char[17]
			{
	'ô',
	'ồ',
	'ổ',
	'ộ',
	'ố',
	'ỗ',
	'ơ',
	'ờ',
	'ở',
	'ợ',
	'ớ',
	'ỡ',
	'ò',
	'ỏ',
	'ọ',
	'ó',
	'õ'
			};
			char[] lowerU = new char[11]
			{
	'ư',
	'ừ',
	'ử',
	'ự',
	'ứ',
	'ữ',
	'ù',
	'ủ',
	'ụ',
	'ú',
	'ũ'
			};
			char[] lowerY = new char[5]
			{
	'ỳ',
	'ỷ',
	'ỵ',
	'ý',
	'ỹ'
			};
			char[] upperA = new char[17]
			{
	'Â',
	'Ầ',
	'Ẩ',
	'Ậ',
	'Ấ',
	'Ẫ',
	'Ă',
	'Ằ',
	'Ẳ',
	'Ặ',
	'Ắ',
	'Ẵ',
	'À',
	'Ả',
	'Ạ',
	'Á',
	'Ã'
			};
			char[] upperE = new char[11]
			{
	'Ê',
	'Ề',
	'Ể',
	'Ệ',
	'Ế',
	'Ễ',
	'È',
	'Ẻ',
	'Ẹ',
	'É',
	'Ẽ'
			};
			char[] upperI = new char[5]
			{
	'Ì',
	'Ỉ',
	'Ị',
	'Í',
	'Ĩ'
			};
			char[] upperO = new char[17]
			{
	'Ô',
	'Ồ',
	'Ổ',
	'Ộ',
	'Ố',
	'Ỗ',
	'Ơ',
	'Ờ',
	'Ở',
	'Ợ',
	'Ớ',
	'Ỡ',
	'Ò',
	'Ỏ',
	'Ọ',
	'Ó',
	'Õ'
			};
			char[] upperU = new char[11]
			{
	'Ư',
	'Ừ',
	'Ử',
	'Ự',
	'Ứ',
	'Ữ',
	'Ù',
	'Ủ',
	'Ụ',
	'Ú',
	'Ũ'
			};
			char[] upperY = new char[5]
			{
	'Ỳ',
	'Ỷ',
	'Ỵ',
	'Ý',
	'Ỹ'
			};
			string result = "";
			// Upper-case sets are checked before lower-case ones. The sets do not overlap, so the
			// order does not change the result.
			if (Array.IndexOf(upperU, strVN) != -1)
			{
				result = "U";
			}
			else if (Array.IndexOf(upperA, strVN) != -1)
			{
				result = "A";
			}
			else if (Array.IndexOf(upperE, strVN) != -1)
			{
				result = "E";
			}
			else if (Array.IndexOf(upperO, strVN) != -1)
			{
				result = "O";
			}
			else if (Array.IndexOf(upperI, strVN) != -1)
			{
				result = "I";
			}
			else if (Array.IndexOf(upperY, strVN) != -1)
			{
				result = "Y";
			}
			else if (strVN.Equals('Đ'))
			{
				result = "D";
			}
			else if (Array.IndexOf(lowerU, strVN) != -1)
			{
				result = "u";
			}
			else if (Array.IndexOf(lowerA, strVN) != -1)
			{
				result = "a";
			}
			else if (strVN.Equals('đ'))
			{
				result = "d";
			}
			else if (Array.IndexOf(lowerE, strVN) != -1)
			{
				result = "e";
			}
			else if (Array.IndexOf(lowerO, strVN) != -1)
			{
				result = "o";
			}
			else if (Array.IndexOf(lowerI, strVN) != -1)
			{
				result = "i";
			}
			else if (Array.IndexOf(lowerY, strVN) != -1)
			{
				result = "y";
			}
			return result;
		}

		/// <summary>
		/// Produces an ASCII-only string. Mapped Vietnamese letters become their base letters,
		/// printable ASCII from 32 to 126 is kept, and everything else, such as tabs or other
		/// scripts, is dropped. "Trần Thị Ánh" becomes "Tran Thi Anh". Null throws.
		/// </summary>
		public string ReplaceStringVN(string strVN)
		{
			string result = "";
			for (int i = 0; i < strVN.Length; i++)
			{
				char c = strVN[i];
				if (ReplaceCharVN(c).Equals(""))
				{
					int code = c;
					// A character with no mapping is kept only when it lies between space (32) and
					// tilde (126).
					if (code >= 32 && code <= 126)
					{
						result += c.ToString();
					}
				}
				else
				{
					// ReplaceCharVN is called a second time here to fetch the mapped letter.
					result += ReplaceCharVN(c);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a text ASTM message of H, P, O and L records for one sample. Record ends are
		/// written as the literal four characters &lt;CR&gt;, not a carriage-return byte, so this
		/// string is not framed for transmission; the CreateASTM_Byte methods emit real CR bytes.
		/// </summary>
		public string CreateASTM(string mabn, int gioitinh, string soid, DateTime ngaykcb, int stt, System.Data.DataTable dt, string mabvbh)
		{
			KetQuaBenhNhan ketQuaBenhNhan = new KetQuaBenhNhan(mabvbh);
			string hoTen = ketQuaBenhNhan.GetHoTen(mabn, 0);
			hoTen = ReplaceStringVN(hoTen);
			// The ASCII text from GetHoTen is split at spaces and rebuilt as first word, ^, then
			// the rest, so "NGUYEN VAN AN" becomes "NGUYEN^VAN AN". Runs of spaces collapse to
			// one. Split always returns at least one element, so this branch always runs.
			string[] words = hoTen.Split(' ');
			if (words.GetLength(0) > 0)
			{
				string ten = "";
				for (int i = 1; i < words.GetLength(0); i++)
				{
					ten = ten + words[i] + " ";
				}
				hoTen = words[0] + "^" + ten.Trim();
			}
			DateTime ngaySinh = ketQuaBenhNhan.GetNgaySinh(mabn);
			string sex = "F";
			// gioitinh 1 is sent as M; every other value is sent as F.
			if (gioitinh == 1)
			{
				sex = "M";
			}
			// H|\^& declares the ASTM delimiters: | for fields, \ for repeats, ^ for components
			// and & for escapes. That is why tests are joined by \ and the two name parts by ^.
			string astm = "H|\\^&|||DHG.Hospital|||||CobasIT||P||" + ngaykcb.ToString("yyyyMMddHHmmss") + "<CR>";
			// Patient record: sequence number in field 2, mabn in field 4, the name in field 6,
			// the GetNgaySinh date as yyyyMMdd in field 8, and sex in field 9.
			astm = astm + "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex + "<CR>";
			string tests = "";
			foreach (System.Data.DataRow row in dt.Rows)
			{
				// Each test code becomes ^^^code followed by the repeat separator. The trailing
				// backslash is cut afterwards, so GLU and URE give ^^^GLU\^^^URE.
				tests = tests + "^^^" + row["macls"].ToString() + "\\";
			}
			if (tests.Length > 0)
			{
				tests = tests.Substring(0, tests.Length - 1);
			}
			// Order record: soid is the sample id in field 3 and the test list is in field 5. The
			// A and O further along are fixed values.
			astm = astm + "O|1|" + soid + "||" + tests + "|||||||A||||||||||||||O<CR>";
			// The terminator L|1|F closes the message and has no <CR> marker after it.
			return astm + "L|1|F";
		}

		/// <summary>
		/// Builds a transmittable ASTM order as bytes. Each record is Windows-1252 text ending in a
		/// CR byte. When layketqua is "2", the message is framed: STX, frame number '1', the
		/// records, CR and ETX after the terminator, two hex checksum characters, then CR LF. For
		/// any other layketqua the plain records are returned with no framing, and the terminator
		/// has no CR.
		/// </summary>
		public byte[] CreateASTM_Byte(string mabn, string soid, DateTime ngaykcb, int stt, System.Data.DataTable dt, string layketqua, string madt, string madv, string manv, string mabvbh)
		{
			KetQuaBenhNhan ketQuaBenhNhan = new KetQuaBenhNhan(mabvbh);
			string hoTen = ketQuaBenhNhan.GetHoTen(mabn, 0);
			hoTen = ReplaceStringVN(hoTen);
			string[] words = hoTen.Split(' ');
			if (words.GetLength(0) > 0)
			{
				string ten = "";
				for (int i = 1; i < words.GetLength(0); i++)
				{
					ten = ten + words[i] + " ";
				}
				hoTen = words[0] + "^" + ten.Trim();
			}
			// Sex is read from the database through GetGioiTinh here instead of being passed in as
			// in CreateASTM.
			DateTime ngaySinh = ketQuaBenhNhan.GetNgaySinh(mabn);
			string sex = "F";
			if (ketQuaBenhNhan.GetGioiTinh(mabn) == 1)
			{
				sex = "M";
			}
			// The header timestamp is the server's current time, while the order record carries
			// ngaykcb.
			string header = "H|\\^&|||DHG.Hospital|||||CobasIT||P||" + GetCurrentDateTime2().ToString("yyyyMMddHHmmss");
			string patient = "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex;
			// When mabvbh is 96133, the patient record carries madt, madv and manv as extra fields
			// after sex.
			if (mabvbh.Trim().Equals("96133"))
			{
				patient = "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex + "||" + madt + "||" + madv + "||" + manv + "|";
			}
			CLS cls = new CLS(mabvbh);
			string tests = "";
			foreach (System.Data.DataRow row in dt.Rows)
			{
				string macls = row["macls"].ToString();
				// Test filtering: a code for which CheckCLSCon is true is always sent; otherwise a
				// code for which CheckCon is true is skipped; everything else is sent. A code is
				// dropped only when CheckCon is true and CheckCLSCon is false.
				if (cls.CheckCLSCon(macls))
				{
					tests = tests + "^^^" + macls + "\\";
					continue;
				}
				if (cls.CheckCon(macls))
				{
					continue;
				}
				tests = tests + "^^^" + macls + "\\";
			}
			if (tests.Length > 0)
			{
				// Cutting the last character removes the trailing backslash, so tests end up
				// separated by single backslashes.
				tests = tests.Substring(0, tests.Length - 1);
			}
			string order = "O|1|" + soid + "||" + tests + "|R|" + ngaykcb.ToString("yyyyMMddHHmmss") + "|||||A||||||||||||||O";
			string terminator = "L|1|F";
			// The framed form starts with STX (byte 2) and the ASCII frame number '1' (byte 49).
			// The unframed form starts empty, and CopyByte grows it.
			byte[] message = ((!layketqua.Equals("2")) ? new byte[0] : new byte[2]
			{
	2,
	49
			});
			// After ReplaceStringVN the text is ASCII, so Windows-1252 gives exactly one byte per
			// character.
			byte[] headerBytes = Encoding.GetEncoding(1252).GetBytes(header);
			byte[] patientBytes = Encoding.GetEncoding(1252).GetBytes(patient);
			byte[] orderBytes = Encoding.GetEncoding(1252).GetBytes(order);
			byte[] terminatorBytes = Encoding.GetEncoding(1252).GetBytes(terminator);
			byte[] cr = new byte[1]
			{
	13
			};
			byte[] etx = new byte[1]
			{
	3
			};
			// A CR is appended to each record before the records are joined, so the checksum below
			// also counts those CR bytes.
			CopyByte(cr, ref headerBytes);
			CopyByte(cr, ref patientBytes);
			CopyByte(cr, ref orderBytes);
			// Only the framed form gets CR and ETX after L|1|F. ETX is placed inside
			// terminatorBytes, so the checksum includes it, as ASTM framing requires.
			if (layketqua.Equals("2"))
			{
				CopyByte(cr, ref terminatorBytes);
				CopyByte(etx, ref terminatorBytes);
			}
			CopyByte(headerBytes, ref message);
			CopyByte(patientBytes, ref message);
			CopyByte(orderBytes, ref message);
			CopyByte(terminatorBytes, ref message);
			if (layketqua.Equals("2"))
			{
				// Checksum trailer: two upper-case hex digits from CalculateChecksum, left-padded
				// to two, followed by CR and LF. A sum of 10 gives "A", padded to "0A", which is
				// sent as the bytes '0', 'A', 13, 10.
				byte[] checksum = new byte[4];
				string sum = CalculateChecksum(headerBytes, patientBytes, orderBytes, terminatorBytes);
				sum = sum.PadLeft(2, '0');
				checksum.SetValue(Convert.ToByte(sum[0]), 0);
				checksum.SetValue(Convert.ToByte(sum[1]), 1);
				checksum.SetValue(Convert.ToByte(13), 2);
				checksum.SetValue(Convert.ToByte(10), 3);
				CopyByte(checksum, ref message);
			}
			return message;
		}

		/// <summary>
		/// Variant of CreateASTM_Byte with a longer patient record. That record adds chandoan,
		/// sobhyt, diachi, buong, giuong, thangkt, namkt and sophieuyeucau. The text from GetHoTen
		/// keeps its accents and the whole message is UTF-8. The order record's third field carries
		/// T or F.
		/// </summary>
		public byte[] CreateASTM_Byte3(string mabn, string soid, DateTime ngaykcb, int stt, System.Data.DataTable dt, string layketqua, string madt, string madv, string manv, string chandoan, string sobhyt, string diachi, string buong, string giuong, string thangkt, string namkt, string sophieuyeucau, string mabvbh)
		{
			KetQuaBenhNhan ketQuaBenhNhan = new KetQuaBenhNhan(mabvbh);
			string hoTen = ketQuaBenhNhan.GetHoTen(mabn, 0);
			// Unlike the other builders, the name does not go through ReplaceStringVN. Accented
			// letters therefore take several UTF-8 bytes, and every one of those bytes counts in
			// the checksum.
			DateTime ngaySinh = ketQuaBenhNhan.GetNgaySinh(mabn);
			string sex = "F";
			if (ketQuaBenhNhan.GetGioiTinh(mabn) == 1)
			{
				sex = "M";
			}
			string header = "H|\\^&|||DHG.Hospital|||||MDSoft_Labconn||P||" + GetCurrentDateTime2().ToString("yyyyMMddHHmmss");
			string patient = "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex + "||" + madt + "||" + madv + "||" + manv + "||" + chandoan + "||" + sobhyt + "||" + diachi + "||" + buong + "||" + giuong + "||" + thangkt + "||" + namkt + "||" + sophieuyeucau + "|";
			// When mabvbh is 74066, the chandoan field is left empty, keeping the same number of
			// fields.
			if (mabvbh.Trim().Equals("74066"))
			{
				patient = "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex + "||" + madt + "||" + madv + "||" + manv + "||||" + sobhyt + "||" + diachi + "||" + buong + "||" + giuong + "||" + thangkt + "||" + namkt + "||" + sophieuyeucau + "|";
			}
			CLS cls = new CLS(mabvbh);
			string tests = "";
			bool hasRoche = false;
			foreach (System.Data.DataRow row in dt.Rows)
			{
				string macls = row["macls"].ToString();
				// Any test that passes this CLS check turns the third order field from F to T,
				// except when mabvbh is 96133.
				if (!mabvbh.Trim().Equals("96133") && cls.CheckRoche(macls))
				{
					hasRoche = true;
				}
				// mabvbh selects the test encoding. Codes other than the four listed use the
				// CheckCLSCon and CheckCon filtering of CreateASTM_Byte. For 96148 and 96152,
				// every code is sent as ^^^code^type, with the type from GetMaloai. For 96133 and
				// 92003, every code is sent unfiltered.
				if (!mabvbh.Trim().Equals("96133") && !mabvbh.Trim().Equals("96148") && !mabvbh.Trim().Equals("96152") && !mabvbh.Trim().Equals("92003"))
				{
					if (cls.CheckCLSCon(macls))
					{
						tests = tests + "^^^" + macls + "\\";
						continue;
					}
					if (cls.CheckCon(macls))
					{
						continue;
					}
					tests = tests + "^^^" + macls + "\\";
				}
				else if (mabvbh.Trim().Equals("96148") || mabvbh.Trim().Equals("96152"))
				{
					tests = tests + "^^^" + macls + "^" + cls.GetMaloai(macls) + "\\";
				}
				else
				{
					tests = tests + "^^^" + macls + "\\";
				}
			}
			if (tests.Length > 0)
			{
				tests = tests.Substring(0, tests.Length - 1);
			}
			string rocheMark = "F";
			if (hasRoche)
			{
				rocheMark = "T";
			}
			// The third order field holds T or F from the flag above; in CreateASTM_Byte that
			// field is empty.
			string order = "O|1|" + soid + "|" + rocheMark + "|" + tests + "|R|" + ngaykcb.ToString("yyyyMMddHHmmss") + "|||||A||||||||||||||O";
			string terminator = "L|1|F";
			byte[] message = ((!layketqua.Equals("2")) ? new byte[0] : new byte[2]
			{
	2,
	49
			});
			// Code page 65001 is UTF-8, so these byte arrays can be longer than their character
			// counts.
			byte[] headerBytes = Encoding.GetEncoding(65001).GetBytes(header);
			byte[] patientBytes = Encoding.GetEncoding(65001).GetBytes(patient);
			byte[] orderBytes = Encoding.GetEncoding(65001).GetBytes(order);
			byte[] terminatorBytes = Encoding.GetEncoding(65001).GetBytes(terminator);
			byte[] cr = new byte[1]
			{
	13
			};
			byte[] etx = new byte[1]
			{
	3
			};
			CopyByte(cr, ref headerBytes);
			CopyByte(cr, ref patientBytes);
			CopyByte(cr, ref orderBytes);
			if (layketqua.Equals("2"))
			{
				CopyByte(cr, ref terminatorBytes);
				CopyByte(etx, ref terminatorBytes);
			}
			CopyByte(headerBytes, ref message);
			CopyByte(patientBytes, ref message);
			CopyByte(orderBytes, ref message);
			CopyByte(terminatorBytes, ref message);
			if (layketqua.Equals("2"))
			{
				byte[] checksum = new byte[4];
				string sum = CalculateChecksum(headerBytes, patientBytes, orderBytes, terminatorBytes);
				sum = sum.PadLeft(2, '0');
				checksum.SetValue(Convert.ToByte(sum[0]), 0);
				checksum.SetValue(Convert.ToByte(sum[1]), 1);
				checksum.SetValue(Convert.ToByte(13), 2);
				checksum.SetValue(Convert.ToByte(10), 3);
				CopyByte(checksum, ref message);
			}
			return message;
		}

		/// <summary>
		/// Same framing and filtering as CreateASTM_Byte, but each test is sent under the mapped
		/// code CLS returns for macls instead of macls itself. The patient record has no extra
		/// fields.
		/// </summary>
		public byte[] CreateASTM_Byte2(string mabn, string soid, DateTime ngaykcb, int stt, System.Data.DataTable dt, string layketqua, string mabvbh)
		{
			KetQuaBenhNhan ketQuaBenhNhan = new KetQuaBenhNhan(mabvbh);
			string hoTen = ketQuaBenhNhan.GetHoTen(mabn, 0);
			hoTen = ReplaceStringVN(hoTen);
			string[] words = hoTen.Split(' ');
			if (words.GetLength(0) > 0)
			{
				string ten = "";
				for (int i = 1; i < words.GetLength(0); i++)
				{
					ten = ten + words[i] + " ";
				}
				hoTen = words[0] + "^" + ten.Trim();
			}
			DateTime ngaySinh = ketQuaBenhNhan.GetNgaySinh(mabn);
			string sex = "F";
			if (ketQuaBenhNhan.GetGioiTinh(mabn) == 1)
			{
				sex = "M";
			}
			string header = "H|\\^&|||DHG.Hospital|||||CobasIT||P||" + GetCurrentDateTime2().ToString("yyyyMMddHHmmss");
			string patient = "P|" + stt.ToString() + "||" + mabn + "||" + hoTen.ToUpper() + "||" + ngaySinh.ToString("yyyyMMdd") + "|" + sex;
			CLS cls = new CLS(mabvbh);
			string tests = "";
			foreach (System.Data.DataRow row in dt.Rows)
			{
				string macls = row["macls"].ToString();
				// The mapped code is looked up for every row, including codes that the filter
				// below then skips.
				string idRoche = cls.GetIDRoche(macls);
				if (cls.CheckCLSCon(macls))
				{
					tests = tests + "^^^" + idRoche + "\\";
					continue;
				}
				if (cls.CheckCon(macls))
				{
					continue;
				}
				tests = tests + "^^^" + idRoche + "\\";
			}
			if (tests.Length > 0)
			{
				tests = tests.Substring(0, tests.Length - 1);
			}
			string order = "O|1|" + soid + "||" + tests + "|R|" + ngaykcb.ToString("yyyyMMddHHmmss") + "|||||A||||||||||||||O";
			string terminator = "L|1|F";
			byte[] message = ((!layketqua.Equals("2")) ? new byte[0] : new byte[2]
			{
	2,
	49
			});
			byte[] headerBytes = Encoding.GetEncoding(1252).GetBytes(header);
			byte[] patientBytes = Encoding.GetEncoding(1252).GetBytes(patient);
			byte[] orderBytes = Encoding.GetEncoding(1252).GetBytes(order);
			byte[] terminatorBytes = Encoding.GetEncoding(1252).GetBytes(terminator);
			byte[] cr = new byte[1]
			{
	13
			};
			byte[] etx = new byte[1]
			{
	3
			};
			CopyByte(cr, ref headerBytes);
			CopyByte(cr, ref patientBytes);
			CopyByte(cr, ref orderBytes);
			if (layketqua.Equals("2"))
			{
				CopyByte(cr, ref terminatorBytes);
				CopyByte(etx, ref terminatorBytes);
			}
			CopyByte(headerBytes, ref message);
			CopyByte(patientBytes, ref message);
			CopyByte(orderBytes, ref message);
			CopyByte(terminatorBytes, ref message);
			if (layketqua.Equals("2"))
			{
				byte[] checksum = new byte[4];
				string sum = CalculateChecksum(headerBytes, patientBytes, orderBytes, terminatorBytes);
				sum = sum.PadLeft(2, '0');
				checksum.SetValue(Convert.ToByte(sum[0]), 0);
				checksum.SetValue(Convert.ToByte(sum[1]), 1);
				checksum.SetValue(Convert.ToByte(13), 2);
				checksum.SetValue(Convert.ToByte(10), 3);
				CopyByte(checksum, ref message);
			}
			return message;
		}

		/// <summary>
		/// Sums every byte of the four records modulo 256 and returns the result as upper-case hex
		/// without padding; callers pad it to two digits. The sum starts at 49, the frame number
		/// '1' that comes before the records, while STX is not counted. Example: record bytes
		/// totalling 1185, plus 49, give 1234; 1234 mod 256 is 210, which returns "D2".
		/// </summary>
		private string CalculateChecksum(byte[] bH, byte[] bP, byte[] bO, byte[] bL)
		{
			int sum = 49;
			foreach (byte b in bH)
			{
				sum += b;
			}
			foreach (byte b in bP)
			{
				sum += b;
			}
			foreach (byte b in bO)
			{
				sum += b;
			}
			foreach (byte b in bL)
			{
				sum += b;
			}
			sum %= 256;
			return sum.ToString("X");
		}

		/// <summary>
		/// Appends source to the end of destination. Array.Resize allocates a new array, so the
		/// caller's variable is left pointing at a longer copy, and each call copies the whole
		/// message built so far.
		/// </summary>
		public void CopyByte(byte[] source, ref byte[] destination)
		{
			int oldLength = destination.Length;
			// With an empty destination this is a plain copy, which is how the unframed ASTM
			// message starts from byte[0].
			Array.Resize(ref destination, oldLength + source.Length);
			Array.Copy(source, 0, destination, oldLength, source.Length);
		}

		/// <summary>
		/// Returns a copy of arr with every zero byte removed, so {65, 0, 66, 0} gives {65, 66}.
		/// Non-zero bytes keep their order.
		/// </summary>
		public byte[] RemoveBlank(byte[] arr)
		{
			byte[] result = new byte[0];
			for (int i = 0; i < arr.GetLength(0); i++)
			{
				if (!arr[i].Equals((byte)0))
				{
					byte[] single = new byte[1];
					single.SetValue(arr[i], 0);
					CopyByte(single, ref result);
				}
			}
			return result;
		}

		/// <summary>
		/// Splits an instrument reply into records and stores them by key: the first header as H,
		/// the first patient record as P, the first order as O, and each result record as R1, R2
		/// and so on in arrival order. Records are split on CR, or on CR LF when mabvbh is 74066.
		/// Other record types, such as comments, are dropped.
		/// </summary>
		public Hashtable GetASTM(string message, string mabvbh)
		{
			Hashtable hashtable = new Hashtable(new Dictionary<string, string>());
			bool hasH = false;
			bool hasP = false;
			bool hasO = false;
			string[] lines = message.Split('\r');
			if (mabvbh.Trim().Equals("74066"))
			{
				string[] separator = new string[1]
				{
		"\r\n"
				};
				lines = message.Split(separator, StringSplitOptions.None);
			}
			if (lines.GetLength(0) > 0)
			{
				int resultNo = 1;
				foreach (string line in lines)
				{
					// Pieces of two characters or fewer, such as a stray LF or an empty piece
					// after the last CR, are skipped. A single leading LF left over from a CR LF
					// pair is removed next.
					if (line.Length <= 2)
					{
						continue;
					}
					string record = line;
					if (record.Substring(0, 1).Equals("\n"))
					{
						record = line.Substring(1);
					}
					// A header is any record starting with 1 or H, or having 1H at the first or
					// second position. This covers lines where a frame number, or STX and a frame
					// number, come before H. Any record that starts with 1 is therefore taken as a
					// header.
					if (record.Substring(0, 1).Equals("1") || record.Substring(0, 1).Equals("H") || record.Substring(0, 2).Equals("1H") || record.Substring(1, 2).Equals("1H"))
					{
						if (!hasH)
						{
							// Only the first header is stored. Adding a second one would throw,
							// because Hashtable.Add rejects a duplicate key.
							hashtable.Add("H", record);
						}
						hasH = true;
					}
					if (record.Substring(0, 1).Equals("P"))
					{
						if (!hasP)
						{
							hashtable.Add("P", record);
						}
						hasP = true;
					}
					if (record.Substring(0, 1).Equals("O"))
					{
						if (!hasO)
						{
							hashtable.Add("O", record);
						}
						hasO = true;
					}
					if (record.Substring(0, 1).Equals("R"))
					{
						// Result keys are numbered from 1 in order, so callers can read R1, R2 and
						// so on until a key is missing.
						hashtable.Add("R" + resultNo.ToString(), record);
						resultNo++;
					}
				}
			}
			// Returns a copy holding H, P, O and R1 upward; a key is missing when that record type
			// did not appear.
			return new Hashtable(hashtable);
		}

		/// <summary>
		/// Wraps one image byte array in a single-row table named chuky, with a byte-array column
		/// img.
		/// </summary>
		public System.Data.DataTable ImageChuKy(byte[] pImage)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.TableName = "chuky";
			dataTable.Columns.Add("img", Type.GetType("System.Byte[]"));
			System.Data.DataRow dataRow = dataTable.NewRow();
			dataRow[0] = pImage;
			dataTable.Rows.Add(dataRow);
			return dataTable;
		}

		/// <summary>
		/// Single-row table named logo with the column anh. A null image is replaced by the
		/// built-in none resource, converted to BMP bytes.
		/// </summary>
		public System.Data.DataTable ImageLogo(byte[] pImage)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.TableName = "logo";
			dataTable.Columns.Add("anh", Type.GetType("System.Byte[]"));
			System.Data.DataRow dataRow = dataTable.NewRow();
			byte[] noneImage = ConvertImageToByte(LORDELIX.PublicCLS.Properties.Resources.none);
			// Only null selects the fallback; an empty array is stored as it is.
			dataRow[0] = ((pImage == null) ? noneImage : pImage);
			dataTable.Rows.Add(dataRow);
			return dataTable;
		}

		/// <summary>
		/// Lists the entries of an FTP directory. Lines are joined with \n, the final \n is removed
		/// and the text is split again, so an empty listing returns an array holding one empty
		/// string. On failure an error is shown, any open reader and response are closed, and null
		/// is returned.
		/// </summary>
		public string[] GetFileListFTP(string url, string username, string password)
		{
			StringBuilder stringBuilder = new StringBuilder();
			WebResponse webResponse = null;
			StreamReader streamReader = null;
			try
			{
				FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(url);
				ftpWebRequest.UseBinary = true;
				// NLST returns bare names only, without sizes or dates.
				ftpWebRequest.Method = "NLST";
				ftpWebRequest.Credentials = new NetworkCredential(username, password);
				// KeepAlive false closes the control connection once the request completes.
				ftpWebRequest.KeepAlive = false;
				webResponse = ftpWebRequest.GetResponse();
				streamReader = new StreamReader(webResponse.GetResponseStream());
				string line;
				while ((line = streamReader.ReadLine()) != null)
				{
					stringBuilder.Append(line);
					stringBuilder.Append("\n");
				}
				if (stringBuilder.ToString().LastIndexOf('\n') >= 0)
				{
					// Removing the last \n stops Split from adding an empty final entry.
					stringBuilder.Remove(stringBuilder.ToString().LastIndexOf('\n'), 1);
				}
				streamReader.Close();
				webResponse.Close();
				return stringBuilder.ToString().Split('\n');
			}
			catch (Exception ex)
			{
				MsgBoxAdv.Error("Không thể lấy danh sách tập tin từ " + url, ex);
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (webResponse != null)
				{
					webResponse.Close();
				}
				return null;
			}
		}

		/// <summary>
		/// Two-image variant. Each image is re-encoded as PNG, with a missing one replaced by the
		/// none resource, and both go into one row under the columns img and chukybschidinh.
		/// AcceptChanges leaves that row in the Unchanged state. This table gets no TableName,
		/// unlike the other image tables.
		/// </summary>
		public System.Data.DataTable ImageChuKy(byte[] pImage1, byte[] pImage2)
		{
			byte[] noneImage = ConvertImageToByte(LORDELIX.PublicCLS.Properties.Resources.none);
			MemoryStream memoryStream = new MemoryStream();
			// Decoding and saving again means the table always holds PNG bytes, whatever format
			// was stored.
			Image image = (pImage1 == null) ? ConvertByteToImage(noneImage) : ConvertByteToImage(pImage1);
			image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
			image.Dispose();
			byte[] img = memoryStream.ToArray();
			memoryStream.Dispose();
			memoryStream = new MemoryStream();
			Image image2 = (pImage2 == null) ? ConvertByteToImage(noneImage) : ConvertByteToImage(pImage2);
			image2.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
			image2.Dispose();
			byte[] chukybschidinh = memoryStream.ToArray();
			memoryStream.Dispose();
			System.Data.DataTable dataTable = new System.Data.DataTable();
			System.Data.DataColumn dataColumn = new System.Data.DataColumn();
			dataColumn.ColumnName = "img";
			dataColumn.DataType = Type.GetType("System.Byte[]");
			dataTable.Columns.Add(dataColumn);
			dataColumn = new System.Data.DataColumn();
			dataColumn.ColumnName = "chukybschidinh";
			dataColumn.DataType = Type.GetType("System.Byte[]");
			dataTable.Columns.Add(dataColumn);
			dataTable.AcceptChanges();
			System.Data.DataRow dataRow = dataTable.NewRow();
			dataRow["img"] = img;
			dataRow["chukybschidinh"] = chukybschidinh;
			dataTable.Rows.Add(dataRow);
			dataTable.AcceptChanges();
			return dataTable;
		}

		/// <summary>
		/// Chuyển đổi Byte sang ImageFormat.Png
		/// </summary>
		/// <param name="pImage1"></param>
		/// <returns></returns>
		public byte[] ToPNG(byte[] pImage1)
		{
			// Decodes the bytes in any format GDI+ can read and writes them again as PNG.
			MemoryStream memoryStream = new MemoryStream();
			Image image = ConvertByteToImage(pImage1);
			image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
			image.Dispose();
			byte[] result = memoryStream.ToArray();
			memoryStream.Dispose();
			return result;
		}

		/// <summary>
		/// Builds the report logo table from the logo stored in the system settings. A null or
		/// zero-length stored logo uses imgNone; otherwise the stored bytes are re-encoded as PNG.
		/// The table is named logo and has one row in the column anh.
		/// </summary>
		public System.Data.DataTable GetLogo(byte[] imgNone)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			object logoToByte = objSystem.GetLogoToByte();
			byte[] anh = null;
			if (logoToByte == null)
			{
				anh = imgNone;
			}
			else
			{
				byte[] logo = (byte[])logoToByte;
				// A stored logo of length zero is treated the same as a missing one.
				anh = ((logo.GetLength(0) <= 0) ? imgNone : ToPNG(logo));
			}
			System.Data.DataColumn column = new System.Data.DataColumn("anh", Type.GetType("System.Byte[]"));
			dataTable.Columns.Add(column);
			System.Data.DataRow dataRow = dataTable.NewRow();
			dataRow["anh"] = anh;
			dataTable.Rows.Add(dataRow);
			dataTable.TableName = "logo";
			dataTable.AcceptChanges();
			return dataTable;
		}

		/// <summary>
		/// General form of the one-image table, with table and column names chosen by the caller.
		/// </summary>
		public System.Data.DataTable ImageChuKy(byte[] pImage, string tablename, string col)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.TableName = tablename;
			dataTable.Columns.Add(col, Type.GetType("System.Byte[]"));
			System.Data.DataRow dataRow = dataTable.NewRow();
			dataRow[0] = pImage;
			dataTable.Rows.Add(dataRow);
			return dataTable;
		}

		/// <summary>
		/// Reads a setting through BLLCLS.System using the connection the caller supplies.
		/// </summary>
		public string GetSystem(string name, NpgsqlConnection connNew)
		{
			BLLCLS.System system = new BLLCLS.System();
			return system.GetSystem(name, connNew);
		}

		/// <summary>
		/// Formats the server's current time as "Ngày giờ in: dd/MM/yyyy HH:mm:ss", padding every
		/// part except the year to two digits. On failure the error is shown and an empty string is
		/// returned.
		/// </summary>
		public string GetCurrentDateTime()
		{
			BLLCLS.System system = new BLLCLS.System();
			try
			{
				DateTime dateTime = system.GetCurrentDateTime();
				return "Ngày giờ in: " + dateTime.Day.ToString().PadLeft(2, '0') + "/" + dateTime.Month.ToString().PadLeft(2, '0') + "/" + dateTime.Year + " " + dateTime.Hour.ToString().PadLeft(2, '0') + ":" + dateTime.Minute.ToString().PadLeft(2, '0') + ":" + dateTime.Second.ToString().PadLeft(2, '0');
			}
			catch (Exception ex)
			{
				ErrorGetData(ex);
				return "";
			}
		}

		/// <summary>
		/// Returns the database server's current time. On failure it shows the error and returns
		/// default(DateTime), whose hour is 0; CheckThoiGianCam uses that value as it is.
		/// </summary>
		public DateTime GetCurrentDateTime2()
		{
			DateTime result = default(DateTime);
			BLLCLS.System system = new BLLCLS.System();
			try
			{
				result = system.GetCurrentDateTime();
				return result;
			}
			catch (Exception ex)
			{
				ErrorGetData(ex);
				return result;
			}
		}

		/// <summary>
		/// Returns the server's year as text, or "" after showing an error.
		/// </summary>
		public string GetCurrentYear()
		{
			string result = "";
			BLLCLS.System system = new BLLCLS.System();
			try
			{
				return system.GetCurrentDateTime().Year.ToString();
			}
			catch (Exception ex)
			{
				ErrorGetData(ex);
				return result;
			}
		}

		/// <summary>
		/// Looks up giatri in a preloaded settings table by tents and module, and returns "---"
		/// when no row matches. Quotes in tents are doubled for the filter, and module is compared
		/// as quoted text. With several matches, the first row in table order wins.
		/// </summary>
		public string GetSystem(System.Data.DataTable dt, string tents, int module)
		{
			string result = "---";
			System.Data.DataRow[] rows = dt.Select("tents='" + (tents ?? "").Replace("'", "''") + "' AND module='" + module + "'");
			if (rows.GetLength(0) > 0)
			{
				result = rows[0]["giatri"].ToString();
			}
			return result;
		}

		/// <summary>
		/// Returns true when a setting named tents exists in the database.
		/// </summary>
		public bool CheckSystem(string tents)
		{
			BLLCLS.System system = new BLLCLS.System();
			return system.CheckThamSo(tents);
		}

		/// <summary>
		/// Inserts a setting row. Failures are shown as data errors and are not rethrown.
		/// </summary>
		public void AddValueSystem(string tents, string diengiai, string giatri, string loai, string module)
		{
			try
			{
				BLLCLS.System system = new BLLCLS.System();
				system.Add(tents, diengiai, giatri, loai, module);
			}
			catch (Exception ex)
			{
				ErrorGetData(ex);
			}
		}

		/// <summary>
		/// Returns true only when the setting ha.danhgia exists and its giatri, trimmed, is exactly
		/// "1". A missing row gives false.
		/// </summary>
		public bool GetDanhGia()
		{
			bool result = false;
			string giatri = "";
			BLLCLS.System system = new BLLCLS.System();
			System.Data.DataRow data = system.GetData("ha.danhgia");
			if (data != null)
			{
				giatri = data["giatri"].ToString();
			}
			if (giatri.Trim().Equals("1"))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Passes name and loai to BLLCLS.System.GetData and returns whatever object it yields.
		/// </summary>
		public object GetSystem(string name, int loai)
		{
			BLLCLS.System system = new BLLCLS.System();
			return system.GetData(name, loai);
		}

		/// <summary>
		/// Thời gian format phút/giờ/ngày/tháng
		/// </summary>
		/// <param name="ngaykcb"></param>
		/// <param name="loai"></param>
		/// <returns></returns>
		public string GetNgayKCB(DateTime ngaykcb, string loai)
		{
			string result = "";
			// The code is trimmed and upper-cased, so "dd" works like "DD". H, M, DD and MM are
			// padded to two digits, YY returns the whole year, and any other code returns an empty
			// string.
			switch (loai.Trim().ToUpper())
			{
				case "H":
					result = ngaykcb.Hour.ToString() ?? "";
					result = result.PadLeft(2, '0');
					break;
				case "M":
					result = ngaykcb.Minute.ToString() ?? "";
					result = result.PadLeft(2, '0');
					break;
				case "DD":
					result = ngaykcb.Day.ToString() ?? "";
					result = result.PadLeft(2, '0');
					break;
				case "MM":
					result = ngaykcb.Month.ToString() ?? "";
					result = result.PadLeft(2, '0');
					break;
				case "YY":
					result = ngaykcb.Year.ToString() ?? "";
					break;
			}
			return result;
		}

		/// <summary>
		/// Warns and returns false when the start date is later than the end date; equal dates are
		/// accepted.
		/// </summary>
		public bool KiemTraNgay(DateTime tungay, DateTime denngay)
		{
			if (tungay > denngay)
			{
				MsgBoxAdv.Warning("Ngày bắt đầu không được lớn hơn ngày kết thúc");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Chuyển đổi từ ngày tháng năm thành chuỗi theo định dạng cho trước.
		/// </summary>
		/// <param name="date">Giá trị kiểu ngày tháng năm.</param>
		/// <param name="type">Kiểu chuyển đổi chuổi (0: dd/MM/yyyy, 1: dd-MM-yyyy, 2: ngày dd tháng MM năm yyyy, 3: HH giờ mm, ngày dd tháng MM năm yyyy, 4: ddMMyyyy, 5: ddMMyyyy_HHmmss, 6: HH:mm:ss dd/MM/yyyy, 7: dd/MM/yyyy HH:mm:ss, 8: yyyyMMddHHmm).</param>
		/// <returns>Giá trị kiểu chuỗi ký tự.</returns>
		public string ConvertDateToString(DateTime date, int type)
		{
			string result = "";
			// The year is never padded or shortened, and a type outside 0 to 8 returns an empty
			// string. Type 5 joins the date and time parts with an underscore and no other
			// separators.
			switch (type)
			{
				case 0:
					result = date.Day.ToString().PadLeft(2, '0');
					result = result + "/" + date.Month.ToString().PadLeft(2, '0');
					result = result + "/" + date.Year;
					break;
				case 1:
					result = date.Day.ToString().PadLeft(2, '0');
					result = result + "-" + date.Month.ToString().PadLeft(2, '0');
					result = result + "-" + date.Year;
					break;
				case 2:
					result = "ngày " + date.Day.ToString().PadLeft(2, '0');
					result = result + " tháng " + date.Month.ToString().PadLeft(2, '0');
					result = result + " năm " + date.Year;
					break;
				case 3:
					result = date.Hour.ToString().PadLeft(2, '0');
					result = result + " giờ " + date.Minute.ToString().PadLeft(2, '0');
					result = result + ", ngày " + date.Day.ToString().PadLeft(2, '0');
					result = result + " tháng " + date.Month.ToString().PadLeft(2, '0');
					result = result + " năm " + date.Year;
					break;
				case 4:
					result = date.Day.ToString().PadLeft(2, '0');
					result = result + date.Month.ToString().PadLeft(2, '0');
					result = result + date.Year;
					break;
				case 5:
					result = date.Day.ToString().PadLeft(2, '0');
					result = result + date.Month.ToString().PadLeft(2, '0');
					result = result + date.Year;
					result = result + "_" + date.Hour.ToString().PadLeft(2, '0');
					result = result + date.Minute.ToString().PadLeft(2, '0');
					result = result + date.Second.ToString().PadLeft(2, '0');
					break;
				case 6:
					result = result + date.Hour.ToString().PadLeft(2, '0') + ":";
					result = result + date.Minute.ToString().PadLeft(2, '0') + ":";
					result = result + date.Second.ToString().PadLeft(2, '0') + " ";
					result = result + date.Day.ToString().PadLeft(2, '0') + "/";
					result = result + date.Month.ToString().PadLeft(2, '0') + "/";
					result = result + date.Year;
					break;
				case 7:
					result = date.Day.ToString().PadLeft(2, '0') + "/";
					result = result + date.Month.ToString().PadLeft(2, '0') + "/";
					result = result + date.Year;
					result = result + " " + date.Hour.ToString().PadLeft(2, '0') + ":";
					result = result + date.Minute.ToString().PadLeft(2, '0') + ":";
					result = result + date.Second.ToString().PadLeft(2, '0');
					break;
				case 8:
					// Type 8 pads with ToString("00") instead of PadLeft, which gives the same
					// two-digit parts.
					result = date.Year.ToString() + date.Month.ToString("00") + date.Day.ToString("00") + date.Hour.ToString("00") + date.Minute.ToString("00");
					break;
			}
			return result;
		}

		/// <summary>
		/// Builds a table with two string columns, loai and diengiai, from an n-by-2 array, one row
		/// per array row. The column converts each value to string.
		/// </summary>
		public System.Data.DataTable CreateDataTable(object[,] type)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			System.Data.DataColumn dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = Type.GetType("System.String");
			dataColumn.ColumnName = "loai";
			dataTable.Columns.Add(dataColumn);
			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = Type.GetType("System.String");
			dataColumn.ColumnName = "diengiai";
			dataTable.Columns.Add(dataColumn);
			for (int i = 0; i < type.GetLength(0); i++)
			{
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["loai"] = type[i, 0];
				dataRow["diengiai"] = type[i, 1];
				dataTable.Rows.Add(dataRow);
			}
			return dataTable;
		}

		public void ExportExcel(System.Data.DataTable pData, int pRow, string nameSheet)
		{
		}

		public void ExportExcel(System.Data.DataTable pData)
		{
		}

		/// <summary>
		/// Phương thức thanh đổi hiệu ứng màu sắc khi chọn dòng dữ liệu trên Grid.
		/// </summary>
		/// <param name="dgData">Control GridEX.</param>
		public void SetColorSelectedRowGrid(GridEX dgData)
		{
			// Selected rows get a light background with black text, while the focused cell uses
			// the system highlight colors, so the current cell stays visible inside a selection.
			dgData.SelectedFormatStyle.BackColor = Color.AliceBlue;
			dgData.SelectedFormatStyle.ForeColor = Color.Black;
			dgData.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
			dgData.FocusCellFormatStyle.ForeColor = SystemColors.Window;
		}

		/// <summary>
		/// Phương thức thiết lập khoá chính.
		/// </summary>
		/// <param name="dt">Bảng dữ liệu.</param>
		/// <param name="pkey">Trường khoá chính.</param>
		public void SetPrimaryKey(System.Data.DataTable dt, object pkey)
		{
			// The named column must already exist in dt. Setting PrimaryKey makes Rows.Find
			// usable, which SetPosition needs when khoachinh is true. Duplicate values already
			// present in that column make the assignment throw.
			System.Data.DataColumn[] primaryKey = new System.Data.DataColumn[1]
			{
				dt.Columns[(pkey != null) ? (pkey.ToString() ?? "") : ""]
			};
			dt.PrimaryKey = primaryKey;
		}

		/// <summary>
		/// Phương thức thiết lập khoá chính.
		/// </summary>
		/// <param name="dt">Bảng dữ liệu.</param>
		/// <param name="pkey">Mảng trường khoá chính.</param>
		public void SetPrimaryKey(System.Data.DataTable dt, object[] pkey)
		{
			// Composite key: columns are taken in array order, and Rows.Find expects its key
			// values in that same order.
			System.Data.DataColumn[] keys = new System.Data.DataColumn[pkey.Length];
			for (int i = 0; i < pkey.Length; i++)
			{
				keys[i] = dt.Columns[(pkey[i] != null) ? pkey[i].ToString() : ""];
			}
			dt.PrimaryKey = keys;
		}

		/// <summary>
		/// Kiểm tra có giá trị bị trùng trong mảng hay không
		/// </summary>
		/// <param name="arrayList"></param>
		/// <returns>Giá trị bị trùng đầu tiên</returns>
		public string HasDuplicates(string[] arrayList)
		{
			// Returns the first value that appears a second time, ignoring null and blank entries.
			// Comparison is exact and case-sensitive; trimming is used only to detect blanks.
			// {"A", "B", "a", "B"} gives "B". With no repeat the result is "".
			string result = "";
			List<string> seen = new List<string>();
			foreach (string item in arrayList)
			{
				string value = item ?? "";
				if (!value.Trim().Equals(""))
				{
					if (seen.Contains(value))
					{
						result = value;
						break;
					}
					seen.Add(value);
				}
			}
			return result;
		}

		/// <summary>
		/// Load dữ liệu lên GridEX.
		/// </summary>
		/// <param name="grid">Control GridEX.</param>
		/// <param name="dt">Bảng dữ liệu.</param>
		public void LoadDataGrid(GridEX grid, System.Data.DataTable dt)
		{
			grid.DataSource = dt;
			grid.DataMember = dt.TableName;
		}

		/// <summary>
		/// Load dữ liệu lên GridEX.
		/// </summary>
		/// <param name="grid">Control GridEX.</param>
		/// <param name="dt">Bảng dữ liệu.</param>
		/// <param name="pkey">Trường khoá chính.</param>
		public void LoadDataGrid(GridEX grid, System.Data.DataTable dt, object pkey)
		{
			grid.DataSource = dt;
			grid.DataMember = dt.TableName;
			// The key is set after binding; SetPosition with khoachinh true depends on it for
			// Rows.Find.
			SetPrimaryKey(dt, pkey);
		}

		/// <summary>
		/// Load dữ liệu lên GridEX.
		/// </summary>
		/// <param name="grid">Control GridEX.</param>
		/// <param name="dt">Bảng dữ liệu.</param>
		/// <param name="pkey">Mảng trường khoá chính.</param>
		public void LoadDataGrid(GridEX grid, System.Data.DataTable dt, object[] pkey)
		{
			grid.DataSource = dt;
			grid.DataMember = dt.TableName;
			SetPrimaryKey(dt, pkey);
		}

		/// <summary>
		/// Load dữ liệu lên ComboBox
		/// </summary>
		/// <param name="cbo">Control ComboBox</param>
		/// <param name="dt">Bảng dữ liệu</param>
		/// <param name="valMember">Trường chứa giá trị</param>
		/// <param name="dispMember">Trường hiển thị</param>
		public void LoadDataCombo(MultiColumnCombo cbo, System.Data.DataTable dt, string valMember, string dispMember)
		{
			// valMember and dispMember must name columns of dt.
			cbo.DataSource = dt;
			cbo.ValueMember = valMember;
			cbo.DisplayMember = dispMember;
		}

		/// <summary>
		/// Lấy số thứ tự của hình ảnh bằng cách tách trên tên file.
		/// </summary>
		/// <param name="fileImage">Tên file kiểu image.</param>
		/// <returns></returns>
		public int GetOrderImage(string fileImage)
		{
			// Reads the single character just before the first dot: "anh3.jpg" gives 3 and
			// "anh12.jpg" gives 2. "anh.jpg" and ".jpg" both give 0, because the character is a
			// letter or there is none. The "0" prefix lets a digit parse as itself while a letter
			// fails and is caught.
			int result = 0;
			if (!fileImage.Trim().Equals(""))
			{
				int dot = fileImage.IndexOf('.');
				if (dot > 0)
				{
					string digit = fileImage.Substring(dot - 1, 1);
					try
					{
						return Convert.ToInt32("0" + digit);
					}
					catch
					{
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Lấy tên file trên đường dẫn.
		/// </summary>
		/// <param name="pathFileName">Đường dẫn.</param>
		/// <returns></returns>
		public string GetFileName(string pathFileName)
		{
			// Returns the text after the last backslash, but only when that backslash is past the
			// first character. "C:\img\a.png" gives "a.png", while "a.png" or a path using forward
			// slashes gives "".
			string result = "";
			if (pathFileName.LastIndexOf('\\') > 0)
			{
				try
				{
					result = pathFileName.Substring(pathFileName.LastIndexOf('\\') + 1);
					return result;
				}
				catch
				{
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Phương thức thiết lập vị trí đến một giá trị nhất định.
		/// </summary>
		/// <param name="frm">Form hiện hành.</param>
		/// <param name="name">Tên trường điều kiện tìm kiếm.</param>
		/// <param name="value">Giá trị điều kiện tìm kiếm.</param>
		/// <param name="dt">Bảng dữ liệu nguồn.</param>
		public void SetPosition(Form frm, string name, string value, System.Data.DataTable dt)
		{
			// Moves the form's binding position for dt to the first row where name equals value.
			// Quotes in value are doubled, while name is inserted as a column expression. With no
			// match the position stays where it was.
			System.Data.DataRow[] rows = dt.Select(name + " ='" + value.Replace("'", "''") + "'");
			if (rows.GetLength(0) > 0)
			{
				// Setting Position on the form's BindingContext entry for dt moves every control
				// bound to dt through that form to the found row.
				frm.BindingContext[dt].Position = dt.Rows.IndexOf(rows[0]);
			}
		}

		/// <summary>
		/// Phương thức thiết lập vị trí đến một giá trị nhất định.
		/// </summary>
		/// <param name="frm">Form hiện hành.</param>
		/// <param name="name">Tên trường điều kiện tìm kiếm.</param>
		/// <param name="value">Giá trị điều kiện tìm kiếm.</param>
		/// <param name="dt">Bảng dữ liệu nguồn.</param>
		public void SetPositionDecimal(Form frm, string name, decimal value, System.Data.DataTable dt)
		{
			// Numeric form: value is written into the filter unquoted, using decimal.ToString, and
			// the first match's index becomes the position.
			System.Data.DataRow[] rows = dt.Select(name + " = " + value);
			if (rows.GetLength(0) > 0)
			{
				frm.BindingContext[dt].Position = dt.Rows.IndexOf(rows[0]);
			}
		}

		/// <summary>
		/// Phương thức thiết lập vị trí đến một giá trị nhất định.
		/// </summary>
		/// <param name="frm">Form hiện hành.</param>
		/// <param name="name">Tên trường điều kiện tìm kiếm.</param>
		/// <param name="value">Giá trị điều kiện tìm kiếm.</param>
		/// <param name="dt">Bảng dữ liệu nguồn.</param>
		/// <param name="khoachinh">Trường hợp tìm kiếm (true: khóa chính, false: các trường khác).</param>
		public void SetPosition(Form frm, string name, string value, System.Data.DataTable dt, bool khoachinh)
		{
			// With khoachinh true, the row is found by primary key through Rows.Find, which throws
			// when dt has no primary key. Otherwise the same filter as the four-argument overload
			// is used.
			if (khoachinh)
			{
				System.Data.DataRow dataRow = dt.Rows.Find(value);
				if (dataRow != null)
				{
					frm.BindingContext[dt].Position = dt.Rows.IndexOf(dataRow);
				}
			}
			else
			{
				System.Data.DataRow[] rows = dt.Select(name + " ='" + value.Replace("'", "''") + "'");
				if (rows.GetLength(0) > 0)
				{
					frm.BindingContext[dt].Position = dt.Rows.IndexOf(rows[0]);
				}
			}
		}

		/// <summary>
		/// Phương thức thiết lập vị trí đến một giá trị nhất định.
		/// </summary>
		/// <param name="frm">Form hiện hành.</param>
		/// <param name="name">Tên trường điều kiện tìm kiếm.</param>
		/// <param name="value">Giá trị điều kiện tìm kiếm.</param>
		/// <param name="dt">Bảng dữ liệu nguồn.</param>
		/// <param name="khoachinh">Trường hợp tìm kiếm (true: khóa chính, false: các trường khác).</param>
		/// <param name="step">Số dòng dịch chuyển thêm.</param>
		public void SetPosition(Form frm, string name, string value, System.Data.DataTable dt, bool khoachinh, int step)
		{
			// Same lookup, then the position is offset by step rows from the match: a match at
			// index 2 with step 1 selects index 3.
			if (khoachinh)
			{
				System.Data.DataRow dataRow = dt.Rows.Find(value);
				if (dataRow != null)
				{
					frm.BindingContext[dt].Position = dt.Rows.IndexOf(dataRow) + step;
				}
			}
			else
			{
				System.Data.DataRow[] rows = dt.Select(name + " ='" + value.Replace("'", "''") + "'");
				if (rows.GetLength(0) > 0)
				{
					frm.BindingContext[dt].Position = dt.Rows.IndexOf(rows[0]) + step;
				}
			}
		}

		/// <summary>
		/// Phương thức lấy giá trị vị trí theo điều kiện.
		/// </summary>
		/// <param name="name">Trường điều kiện.</param>
		/// <param name="value">Giá trị điều kiện.</param>
		/// <param name="dt">Bảng dữ liệu.</param>
		/// <returns></returns>
		public int GetPosition(string name, string value, System.Data.DataTable dt)
		{
			// Returns the index of the first row where name equals value. The result is 0 both
			// when the first row matches and when nothing matches.
			int result = 0;
			System.Data.DataRow[] rows = dt.Select(name + " = '" + value.Replace("'", "''") + "'");
			if (rows.GetLength(0) > 0)
			{
				result = dt.Rows.IndexOf(rows[0]);
			}
			return result;
		}

		/// <summary>
		/// Phương thức thiết lập thuộc tính mặc định cho các nút chức năng (Chỉnh Font chữ khi Focus nút nhập liệu).
		/// </summary>
		/// <param name="btn">Nút button nhập liệu.</param>
		public void SetFontWhenEnter(UIButton btn)
		{
			// Bold on enter and regular on leave; the rest of the font is identical, so only the
			// weight changes.
			btn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		}

		/// <summary>
		/// Phương thức thiết lập thuộc tính mặc định cho các nút chức năng (Chỉnh Font chữ khi Leave nút nhập liệu).
		/// </summary>
		/// <param name="btn">Nút button nhập liệu.</param>
		public void SetFontWhenLeave(UIButton btn)
		{
			btn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		}

		/// <summary>
		/// Phương thức lấy tiêu đề (title) phiếu báo cáo dựa vào loại phiếu trong bảng dmloaicdha.
		/// </summary>
		/// <param name="maloai">Loại phiếu.</param>
		/// <param name="pTieuDe">Tên tiêu đề kiểu chuỗi ký tự.</param>
		/// <param name="pMaPhieu">Tên phiếu kiểu chuỗi ký tự.</param>
		public void SetTitleReport(string maloai, ref string pTieuDe, ref string pMaPhieu, string mabvbh)
		{
			// Sets the title and form code for an imaging report type. A maloai not listed leaves
			// both ref values as they were. The "Kết Quả " prefix is set only when mabvbh is
			// 70082, and only the SA, NS1 and NS2 titles use it.
			string prefix = "";
			if (mabvbh.Trim().Equals("70082"))
			{
				prefix = "Kết Quả ";
			}
			// maloai is upper-cased, so "xq" matches XQ. mabvbh is trimmed above, so it must not
			// be null.
			switch (maloai.ToUpper())
			{
				case "XQ":
				case "XQKTS":
					pTieuDe = "Phiếu Chiếu/ Chụp X-QUANG";
					pMaPhieu = "19/BV-01";
					break;
				case "CCT":
					pTieuDe = "Phiếu Chụp Cắt Lớp Vi Tính";
					pMaPhieu = "20/BV-01";
					break;
				case "MRI":
					pTieuDe = "Phiếu Chụp Cộng Hưởng Từ";
					pMaPhieu = "21/BV-01";
					break;
				case "DN":
					pTieuDe = "Phiếu Điện Não";
					pMaPhieu = "24/BV-01";
					break;
				case "DC":
					pTieuDe = "Phiếu Điện Cơ";
					// For DC the form code is filled only when mabvbh equals 92013, compared
					// without trimming; in every other case it is blank.
					if (mabvbh.Equals("92013"))
					{
						pMaPhieu = "24/BV-01";
					}
					else
					{
						pMaPhieu = "";
					}
					break;
				case "LHN":
					pTieuDe = "Phiếu Lưu Huyết Não";
					pMaPhieu = "";
					break;
				case "DT":
					pTieuDe = "Phiếu Điện Tim";
					pMaPhieu = "23/BV-01";
					break;
				case "CN":
					pTieuDe = "Phiếu Đo Chức Năng Hô Hấp";
					pMaPhieu = "26/BV-01";
					break;
				case "SA":
					pTieuDe = "Phiếu " + prefix + "Siêu Âm";
					pMaPhieu = "22/BV-01";
					break;
				case "MO":
					// For MO the title depends on mabvbh, and the form code is blank in both
					// cases.
					if (mabvbh.Trim().Equals("96148") || mabvbh.Trim().Equals("96152"))
					{
						pTieuDe = "Phiếu Soi Cổ Tử Cung";
					}
					else
					{
						pTieuDe = "Phiếu Chỉ định Monitor Sản Khoa";
					}
					pMaPhieu = "";
					break;
				case "NS1":
				case "NS2":
					pTieuDe = "Phiếu " + prefix + "Nội Soi";
					pMaPhieu = "25/BV-01";
					break;
			}
		}

		/// <summary>
		/// Phương thức lấy tiêu đề (title) phiếu (theo thông tư 32/ 2023/ TT-BYT) báo cáo dựa vào loại phiếu trong bảng dmloaicdha.
		/// </summary>
		/// <param name="maloai">Loại phiếu.</param>
		/// <param name="pTieuDe">Tên tiêu đề kiểu chuỗi ký tự.</param>
		/// <param name="pMaPhieu">Tên phiếu kiểu chuỗi ký tự.</param>
		public void setTieuDeXtraTT32(string maloai, ref string pTieuDe, ref string pMaPhieu, string mabvbh, decimal loai)
		{
			// Counterpart of SetTitleReport using another set of form codes; some codes keep a
			// leading space exactly as written. The prefix computed here is applied only to NS1
			// and NS2.
			string prefix = "";
			if (mabvbh.Trim().Equals("70082"))
			{
				prefix = "Kết Quả ";
			}
			switch (maloai.ToUpper())
			{
				case "XQ":
				case "XQKTS":
					pTieuDe = "Phiếu Chiếu/ Chụp X-QUANG";
					pMaPhieu = " 08/BV-02";
					break;
				case "CCT":
					pTieuDe = "Phiếu Chụp Cắt Lớp Vi Tính";
					pMaPhieu = "20/BV-01";
					break;
				case "MRI":
					pTieuDe = "Phiếu Chụp Cộng Hưởng Từ";
					pMaPhieu = "21/BV-01";
					break;
				case "DN":
					pTieuDe = "Phiếu Điện Não";
					pMaPhieu = " 13/BV-02";
					break;
				case "DC":
					pTieuDe = "Phiếu Điện Cơ";
					if (mabvbh.Equals("92013"))
					{
						pMaPhieu = "24/BV-01";
					}
					else
					{
						pMaPhieu = "";
					}
					break;
				case "LHN":
					pTieuDe = "Phiếu Lưu Huyết Não";
					pMaPhieu = "";
					break;
				case "DT":
					pTieuDe = "Phiếu Điện Tim";
					pMaPhieu = "23/BV-01";
					break;
				case "CN":
					pTieuDe = "Phiếu Đo Chức Năng Hô Hấp";
					pMaPhieu = " 15/BV-01";
					break;
				case "SA":
				case "MO":
					// For SA and MO the title is chosen by loai: 3, 4 or 6 give the heart
					// ultrasound title and 8 gives the liver elastography title. Any other loai
					// leaves both refs unchanged.
					if (loai == 3m || loai == 4m || loai == 6m)
					{
						pTieuDe = "Phiếu Siêu Âm Tim";
						pMaPhieu = " 22/BV-01";
					}
					if (loai == 8m)
					{
						pTieuDe = "Phiếu Siêu Âm Đàn Hồi Gan";
						pMaPhieu = " 22/BV-01";
					}
					break;
				case "NS1":
				case "NS2":
					pTieuDe = "Phiếu " + prefix + "Nội Soi";
					pMaPhieu = "25/BV-01";
					break;
			}
		}

		/// <summary>
		/// Phương thức chuyển đổi Image sang giá trị kiểu Byte.
		/// </summary>
		/// <param name="img">Image.</param>
		/// <returns></returns>
		public byte[] ConvertImageToByte(Image img)
		{
			// Serialises the image as BMP; a null image returns null. The none resource used by
			// the image tables goes through here.
			byte[] result = null;
			if (img != null)
			{
				MemoryStream memoryStream = new MemoryStream();
				img.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);
				result = memoryStream.GetBuffer();
				memoryStream.Close();
				return result;
			}
			return result;
		}

		/// <summary>
		/// Phương thức chuyển đổi giá trị Byte sang Image.
		/// </summary>
		/// <param name="data">Giá trị kiểu Byte.</param>
		/// <returns></returns>
		public Image ConvertByteToImage(byte[] data)
		{
			// The stream is not disposed here, because an Image made by Image.FromStream needs its
			// stream kept open for as long as the Image is used. A null array returns null.
			Image result = null;
			if (data != null)
			{
				MemoryStream stream = new MemoryStream(data);
				result = Image.FromStream(stream);
				return result;
			}
			return result;
		}

		public string EncodeRtf(string input)
		{
			Encoding unicode = Encoding.Unicode;
			string normalized = input.Normalize(NormalizationForm.FormC);
			byte[] bytes = unicode.GetBytes(normalized);
			string roundTrip = unicode.GetString(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < roundTrip.Length; i++)
			{
				char c = roundTrip[i];
				if (c > '\u007f')
				{
					int code = c;
					stringBuilder.Append("\\u" + code.ToString() + "?");
				}
				else
				{
					stringBuilder.Append(c);
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Advances a clock held in the three ref values by one second. Seconds carry into minutes,
		/// minutes into hours, and hour 24 wraps to 0; the result is formatted as "HH : mm : ss".
		/// From 23:59:59 the refs become 0, 0 and 0 and "00 : 00 : 00" is returned. The ref values
		/// are the only state, so the caller keeps them between calls.
		/// </summary>
		public string GetTimeServer(ref int hour, ref int min, ref int sec)
		{
			sec++;
			if (sec == 60)
			{
				sec = 0;
				min++;
				if (min == 60)
				{
					min = 0;
					hour++;
					if (hour == 24)
					{
						hour = 0;
					}
				}
			}
			string hh = hour.ToString() ?? "";
			hh = hh.PadLeft(2, '0');
			string mm = min.ToString() ?? "";
			mm = mm.PadLeft(2, '0');
			string ss = sec.ToString() ?? "";
			ss = ss.PadLeft(2, '0');
			return hh + " : " + mm + " : " + ss;
		}

		/// <summary>
		/// Builds XML by hand. Each row becomes an element named after the table, when it has a
		/// name, containing one element per column in column order. Values are inserted with
		/// ToString and no escaping, and columns named in arrCDATA are wrapped in CDATA. A null or
		/// empty table returns "". arrCDATA must not be null when the table has rows, but it may be
		/// empty.
		/// </summary>
		public string GetXMLDataTable(System.Data.DataTable dt, string[] arrCDATA)
		{
			string xml = "";
			if (dt != null && dt.Rows.Count > 0)
			{
				string[] columns = new string[dt.Columns.Count];
				int index = 0;
				foreach (System.Data.DataColumn column in dt.Columns)
				{
					columns[index] = column.ColumnName;
					index++;
				}
				foreach (System.Data.DataRow row in dt.Rows)
				{
					if (!dt.TableName.Trim().Equals(""))
					{
						xml = xml + "<" + dt.TableName + ">\n";
					}
					for (int i = 0; i < columns.GetLength(0); i++)
					{
						if (arrCDATA.GetLength(0) > 0)
						{
							bool isCData = false;
							foreach (string cdataColumn in arrCDATA)
							{
								// Names are compared after upper-casing, so "ten_thuoc" in
								// arrCDATA still matches the column TEN_THUOC.
								if (cdataColumn.ToUpper().Equals(columns[i].ToUpper()))
								{
									isCData = true;
									break;
								}
							}
							if (isCData)
							{
								// DBNull gives empty text through ToString, so a null value
								// produces an empty element.
								xml = xml + "<" + columns[i] + "><![CDATA[" + row[columns[i]]?.ToString() + "]]></" + columns[i] + ">\n";
							}
							else
							{
								xml = xml + "<" + columns[i] + ">" + row[columns[i]]?.ToString() + "</" + columns[i] + ">\n";
							}
						}
						else
						{
							xml = xml + "<" + columns[i] + ">" + row[columns[i]]?.ToString() + "</" + columns[i] + ">\n";
						}
					}
					if (!dt.TableName.Trim().Equals(""))
					{
						xml = xml + "</" + dt.TableName + ">\n";
					}
				}
			}
			return xml;
		}

		/// <summary>
		/// Phương thức lấy XML_Data
		/// </summary>
		/// <param name="ds">Giá trị kiểu DataSet.</param>
		/// <param name="arrCDATA">Mảng cột cần thiết lập _CDATA.</param>
		/// <returns></returns>
		public string GetXMLDataSet(DataSet ds, string[] arrCDATA, bool mahoa)
		{
			// Concatenates the GetXMLDataTable output of each table. Each table's block is wrapped
			// in its own DataSetName element when that name is not blank, so with two tables the
			// wrapper appears twice. The closing wrapper has no newline after it.
			string xml = "";
			if (ds != null && ds.Tables.Count > 0)
			{
				foreach (System.Data.DataTable table in ds.Tables)
				{
					if (!ds.DataSetName.Trim().Equals(""))
					{
						xml = xml + "<" + ds.DataSetName + ">\n";
					}
					xml += GetXMLDataTable(table, arrCDATA);
					if (!ds.DataSetName.Trim().Equals(""))
					{
						xml = xml + "</" + ds.DataSetName + ">";
					}
				}
			}
			return xml;
		}

		/// <summary>
		/// Phương thức lấy Connection cơ sở dữ liệu, được sử dụng khi thực hiện tác vụ cơ sở dữ liệu và không phải kết nối vào một database nào.
		/// </summary>
		/// <returns></returns>
		public NpgsqlConnection GetConnectionNoneDatabase()
		{
			// Connects to the postgres maintenance database using the server, port and credentials
			// from ClsConnection, which allows commands such as CREATE DATABASE. CommandTimeout=0
			// lets commands run with no time limit. The caller owns the open connection and must
			// close it.
			NpgsqlConnection result = new NpgsqlConnection();
			try
			{
				string connectionString = "Server=" + ClsConnection.Server + ";Port=" + ClsConnection.Port + "; User Id=" + ClsConnection.UserName + ";Password=" + ClsConnection.Password + ";Database=postgres;CommandTimeout=0;";
				result.ConnectionString = connectionString;
				result.Open();
				return result;
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Opens the database named after ClsConnection.DataBase plus _dinhkem, in lower case, so
		/// Main becomes main_dinhkem. Opening throws if that database does not exist yet, so
		/// CreateDatabaseDinhKem must run first. The caller must close the connection.
		/// </summary>
		public NpgsqlConnection GetConnectionDinhKem()
		{
			NpgsqlConnection result = new NpgsqlConnection();
			string database = ClsConnection.DataBase + "_dinhkem";
			database = database.ToLower();
			try
			{
				string connectionString = "Server=" + ClsConnection.Server + ";Port=" + ClsConnection.Port + "; User Id=" + ClsConnection.UserName + ";Password=" + ClsConnection.Password + ";Database=" + database + ";CommandTimeout=0;";
				result.ConnectionString = connectionString;
				result.Open();
				return result;
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Creates the _dinhkem database when it is missing, and returns true when it already
		/// exists or was created. PostgreSQL does not allow CREATE DATABASE inside a transaction
		/// block, so the command runs directly on the connection. Errors are shown and give false.
		/// </summary>
		public bool CreateDatabaseDinhKem()
		{
			bool result = false;
			NpgsqlConnection conn = GetConnectionNoneDatabase();
			string database = ClsConnection.DataBase + "_dinhkem";
			database = database.ToLower();
			try
			{
				// pg_database lists every database on the server; using UPPER on both sides makes
				// the existence check ignore case.
				string commandText = " SELECT EXISTS  (       SELECT datname       FROM pg_database       WHERE UPPER(datname) = UPPER(:datname)  ) ";
				bool exists = bool.Parse((LibraryApp.NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, commandText, new NpgsqlParameter("datname", database))?.ToString() ?? ""));
				if (!exists)
				{
					// Double quotes inside the name are doubled and the whole name is quoted, so
					// the database is created with exactly the lower-cased name.
					string commandText2 = " CREATE DATABASE \"" + database.Replace("\"", "\"\"") + "\"; ";
					int affected = LibraryApp.NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, commandText2);
					// ExecuteNonQuery returns -1 for statements that report no row count, such as
					// CREATE DATABASE, so -1 means the command ran.
					if (affected == -1)
					{
						result = true;
					}
				}
				else
				{
					result = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				MsgBoxAdv.Error("Lỗi tạo database: [" + database + "]", ex);
				return result;
			}
			finally
			{
				// The connection is disposed and its pool cleared, so no idle pooled connection
				// stays attached to the maintenance database.
				conn.Dispose();
				conn.Close();
				NpgsqlConnection.ClearPool(conn);
			}
		}

		/// <summary>
		/// Creates the table public.psphieu01 in the _dinhkem database when it is absent. This runs
		/// in a transaction that is committed on success and rolled back on error. The table holds
		/// one phieu01 bytea value per (mabn, makb) key, and the column comment describes loai 0, 1
		/// and 2. GetConnectionDinhKem runs before the try, so a missing database throws straight
		/// to the caller.
		/// </summary>
		public bool CreateTablePhieu01DinhKem()
		{
			bool result = false;
			NpgsqlConnection conn = GetConnectionDinhKem();
			NpgsqlTransaction npgsqlTransaction = conn.BeginTransaction();
			string tableName = "psphieu01";
			try
			{
				// Only the public schema is checked, which is also the schema the table is created
				// in.
				string commandText = " SELECT EXISTS  (      SELECT *      FROM information_schema.tables      WHERE UPPER(table_name) = UPPER(:table_name) AND table_schema = 'public'  ) ";
				bool exists = bool.Parse((LibraryApp.NpgsqlHelper.ExecuteScalar(npgsqlTransaction, CommandType.Text, commandText, new NpgsqlParameter("table_name", tableName))?.ToString() ?? ""));
				if (!exists)
				{
					string commandText2 = " CREATE TABLE public.psphieu01  (       mabn VARCHAR(20) NOT NULL,       makb VARCHAR(20) NOT NULL,       maba VARCHAR(20),       loai NUMERIC(1, 0) DEFAULT 0,       phieu01 BYTEA,       CONSTRAINT psphieu01_pkey PRIMARY KEY(mabn, makb)  );  COMMENT ON COLUMN public.psphieu01.loai  IS '0: Ngoại trú (khám ngoại trú và toa ra viện); 1: Nội trú; 2: BA ngoại trú'; ";
					int affected = LibraryApp.NpgsqlHelper.ExecuteNonQuery(npgsqlTransaction, CommandType.Text, commandText2);
					if (affected == -1)
					{
						result = true;
					}
				}
				else
				{
					result = true;
				}
				// The commit also runs when the table already existed, which closes the
				// transaction that only held the check.
				npgsqlTransaction.Commit();
				return result;
			}
			catch (Exception ex)
			{
				npgsqlTransaction.Rollback();
				MsgBoxAdv.Error("Lỗi tạo table: [" + tableName + "]", ex);
				return result;
			}
			finally
			{
				npgsqlTransaction.Dispose();
				conn.Dispose();
				conn.Close();
				NpgsqlConnection.ClearPool(conn);
			}
		}

		/// <summary>
		/// Lưu mảng byte thành file, vd: file image.
		/// </summary>
		/// <param name="filename">Tên file lưu.</param>
		/// <param name="bytesToWrite">Mảng byte.</param>
		public void SaveBytesToFile(string filename, byte[] bytesToWrite)
		{
			// A null or empty file name, or null data, does nothing.
			if (filename != null && filename.Length > 0 && bytesToWrite != null)
			{
				// Missing directories are created first; File.Create then overwrites any existing
				// file with that name.
				string directoryName = Path.GetDirectoryName(filename);
				if (!Directory.Exists(directoryName))
				{
					Directory.CreateDirectory(directoryName);
				}
				FileStream fileStream = File.Create(filename);
				fileStream.Write(bytesToWrite, 0, bytesToWrite.Length);
				fileStream.Close();
			}
		}

		/// <summary>
		/// Returns a new table with inputTable's schema and rows, where each listed column has its
		/// &lt;![CDATA[ and ]]&gt; markers removed. Values of listed columns are read as strings
		/// and stored back through the column's type conversion. A column name that does not exist
		/// throws, and an empty input returns an empty clone.
		/// </summary>
		public System.Data.DataTable RemoveCDATAFromColumns(System.Data.DataTable inputTable, List<string> columnsToClean)
		{
			System.Data.DataTable dataTable = inputTable.Clone();
			return (from row in inputTable.AsEnumerable()
					select new
					{
						OriginalRow = row,
						CleanedValues = columnsToClean.ToDictionary((string column) => column, (string column) => row[column].ToString().Replace("<![CDATA[", "").Replace("]]>", ""))
					}).Aggregate(dataTable, (dt, item) =>
					{
						System.Data.DataRow dataRow = dt.NewRow();
						dataRow.ItemArray = item.OriginalRow.ItemArray;
						foreach (string column in columnsToClean)
						{
							dataRow[column] = item.CleanedValues[column];
						}
						dt.Rows.Add(dataRow);
						return dt;
					});
		}

		/// <summary>
		/// Serialises one table to XML and, when mahoa is true, to Base64. bang selects the layout:
		/// 1 TONG_HOP, 2 CHI_TIET_THUOC, 3 CHI_TIET_DVKT, 4 CHI_TIET_CLS, 5
		/// CHI_TIET_DIEN_BIEN_BENH; any other value gives empty content. For bang 1 to 3 the
		/// caller's own DataTable is renamed, and for bang 1 a column is also removed, before a
		/// projected copy is serialised. Null or empty input returns "".
		/// </summary>
		public string GetBase64_XML4210(System.Data.DataTable dt, int bang, bool mahoa, bool _5149, string xml4210_NGAY_VAO_NOI_TRU)
		{
			string result = "";
			if (dt != null && dt.Rows.Count > 0)
			{
				string pXMLNoiDung = "";
				switch (bang)
				{
					case 1:
						string value = "";
						if (dt.Columns.Contains("muc_huong"))
						{
							// muc_huong is removed from the caller's table itself, not from a
							// copy.
							dt.Columns.Remove("muc_huong");
						}
						dt.TableName = "TONG_HOP";
						dt.Columns["ma_lk"].ColumnName = "MA_LK";
						dt.Columns["stt"].ColumnName = "STT";
						dt.Columns["ma_bn"].ColumnName = "MA_BN";
						dt.Columns["ho_ten"].ColumnName = "HO_TEN";
						dt.Columns["ngay_sinh"].ColumnName = "NGAY_SINH";
						dt.Columns["gioi_tinh"].ColumnName = "GIOI_TINH";
						dt.Columns["dia_chi"].ColumnName = "DIA_CHI";
						dt.Columns["ma_the"].ColumnName = "MA_THE";
						dt.Columns["ma_dkbd"].ColumnName = "MA_DKBD";
						dt.Columns["gt_the_tu"].ColumnName = "GT_THE_TU";
						dt.Columns["gt_the_den"].ColumnName = "GT_THE_DEN";
						dt.Columns["mien_cung_ct"].ColumnName = "MIEN_CUNG_CT";
						dt.Columns["ten_benh"].ColumnName = "TEN_BENH";
						dt.Columns["ma_benh"].ColumnName = "MA_BENH";
						dt.Columns["ma_benhkhac"].ColumnName = "MA_BENHKHAC";
						dt.Columns["ma_lydo_vvien"].ColumnName = "MA_LYDO_VVIEN";
						// Optional source columns are renamed only when present. The projection
						// below still requires whichever of them its chosen list names.
						if (dt.Columns.Contains("ma_noi_chuyen"))
						{
							dt.Columns["ma_noi_chuyen"].ColumnName = "MA_NOI_CHUYEN";
						}
						if (dt.Columns.Contains("ma_noi_di"))
						{
							dt.Columns["ma_noi_di"].ColumnName = "MA_NOI_DI";
						}
						if (dt.Columns.Contains("ma_noi_den"))
						{
							dt.Columns["ma_noi_den"].ColumnName = "MA_NOI_DEN";
						}
						dt.Columns["ma_tai_nan"].ColumnName = "MA_TAI_NAN";
						dt.Columns["ngay_vao"].ColumnName = "NGAY_VAO";
						dt.Columns["ngay_ra"].ColumnName = "NGAY_RA";
						dt.Columns["so_ngay_dtri"].ColumnName = "SO_NGAY_DTRI";
						dt.Columns["ket_qua_dtri"].ColumnName = "KET_QUA_DTRI";
						dt.Columns["tinh_trang_rv"].ColumnName = "TINH_TRANG_RV";
						dt.Columns["ngay_ttoan"].ColumnName = "NGAY_TTOAN";
						dt.Columns["t_thuoc"].ColumnName = "T_THUOC";
						dt.Columns["t_vtyt"].ColumnName = "T_VTYT";
						dt.Columns["t_tongchi"].ColumnName = "T_TONGCHI";
						dt.Columns["t_bntt"].ColumnName = "T_BNTT";
						dt.Columns["t_bncct"].ColumnName = "T_BNCCT";
						dt.Columns["t_bhtt"].ColumnName = "T_BHTT";
						dt.Columns["t_nguonkhac"].ColumnName = "T_NGUONKHAC";
						dt.Columns["t_ngoaids"].ColumnName = "T_NGOAIDS";
						dt.Columns["nam_qt"].ColumnName = "NAM_QT";
						dt.Columns["thang_qt"].ColumnName = "THANG_QT";
						dt.Columns["ma_loai_kcb"].ColumnName = "MA_LOAI_KCB";
						dt.Columns["ma_khoa"].ColumnName = "MA_KHOA";
						dt.Columns["ma_cskcb"].ColumnName = "MA_CSKCB";
						dt.Columns["ma_khuvuc"].ColumnName = "MA_KHUVUC";
						dt.Columns["ma_pttt_qt"].ColumnName = "MA_PTTT_QT";
						dt.Columns["can_nang"].ColumnName = "CAN_NANG";
						if (dt.Columns.Contains("ngay_vao_noi_tru"))
						{
							dt.Columns["ngay_vao_noi_tru"].ColumnName = "NGAY_VAO_NOI_TRU";
						}
						// _5149 chooses the transfer columns: true sends MA_NOI_DI and MA_NOI_DEN,
						// false sends MA_NOI_CHUYEN. An xml4210_NGAY_VAO_NOI_TRU of "1" appends
						// NGAY_VAO_NOI_TRU as the last column. ToTable throws if any requested
						// column is missing.
						if (_5149)
						{
							dt = (xml4210_NGAY_VAO_NOI_TRU.Equals("1") ? dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "MIEN_CUNG_CT", "TEN_BENH", "MA_BENH", "MA_BENHKHAC", "MA_LYDO_VVIEN", "MA_NOI_DI", "MA_NOI_DEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_RA", "SO_NGAY_DTRI", "KET_QUA_DTRI", "TINH_TRANG_RV", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_NGOAIDS", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "MA_PTTT_QT", "CAN_NANG", "NGAY_VAO_NOI_TRU") : dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "MIEN_CUNG_CT", "TEN_BENH", "MA_BENH", "MA_BENHKHAC", "MA_LYDO_VVIEN", "MA_NOI_DI", "MA_NOI_DEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_RA", "SO_NGAY_DTRI", "KET_QUA_DTRI", "TINH_TRANG_RV", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_NGOAIDS", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "MA_PTTT_QT", "CAN_NANG"));
						}
						else
						{
							dt = (xml4210_NGAY_VAO_NOI_TRU.Equals("1") ? dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "MIEN_CUNG_CT", "TEN_BENH", "MA_BENH", "MA_BENHKHAC", "MA_LYDO_VVIEN", "MA_NOI_CHUYEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_RA", "SO_NGAY_DTRI", "KET_QUA_DTRI", "TINH_TRANG_RV", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_NGOAIDS", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "MA_PTTT_QT", "CAN_NANG", "NGAY_VAO_NOI_TRU") : dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "MIEN_CUNG_CT", "TEN_BENH", "MA_BENH", "MA_BENHKHAC", "MA_LYDO_VVIEN", "MA_NOI_CHUYEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_RA", "SO_NGAY_DTRI", "KET_QUA_DTRI", "TINH_TRANG_RV", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_NGOAIDS", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "MA_PTTT_QT", "CAN_NANG"));
						}
						// WriteXml wraps the rows in DocumentElement and escapes markup. The
						// replacements below decode the entities and expand the listed
						// self-closing tags into open and close pairs. The block after that strips
						// DocumentElement and wraps the HO_TEN, DIA_CHI and TEN_BENH text in
						// CDATA.
						using (TextWriter textWriter = new StringWriter())
						{
							dt.WriteXml(textWriter);
							pXMLNoiDung = textWriter.ToString();
							// Entities are decoded with &lt; before &amp;, so data that was
							// literally "&amp;lt;" ends up as "&lt;" rather than "<".
							pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
								.Replace("&apos;", "'")
								.Replace("<MA_THE />", "<MA_THE></MA_THE>")
								.Replace("<MA_DKBD />", "<MA_DKBD></MA_DKBD>")
								.Replace("<GT_THE_TU />", "<GT_THE_TU></GT_THE_TU>")
								.Replace("<GT_THE_DEN />", "<GT_THE_DEN></GT_THE_DEN>")
								.Replace("<MIEN_CUNG_CT />", "<MIEN_CUNG_CT></MIEN_CUNG_CT>")
								.Replace("<TEN_BENH />", "<TEN_BENH></TEN_BENH>")
								.Replace("<MA_BENH />", "<MA_BENH></MA_BENH>")
								.Replace("<MA_BENHKHAC />", "<MA_BENHKHAC></MA_BENHKHAC>")
								.Replace("<MA_NOI_CHUYEN />", "<MA_NOI_CHUYEN></MA_NOI_CHUYEN>")
								.Replace("<MA_KHUVUC />", "<MA_KHUVUC></MA_KHUVUC>")
								.Replace("<MA_PTTT_QT />", "<MA_PTTT_QT></MA_PTTT_QT>")
								.Replace("<CAN_NANG />", "<CAN_NANG></CAN_NANG>");
						}
						if (pXMLNoiDung.Length > 0)
						{
							value = pXMLNoiDung.Replace("<DocumentElement>", "");
							pXMLNoiDung = value.Replace("</DocumentElement>", "");
							// The CDATA markers are added by replacing the element tags throughout
							// the string, so every row's HO_TEN, DIA_CHI and TEN_BENH gets them.
							value = pXMLNoiDung.Replace("<HO_TEN>", "<HO_TEN><![CDATA[");
							pXMLNoiDung = value.Replace("</HO_TEN>", "]]></HO_TEN>");
							value = pXMLNoiDung.Replace("<DIA_CHI>", "<DIA_CHI><![CDATA[");
							pXMLNoiDung = value.Replace("</DIA_CHI>", "]]></DIA_CHI>");
							value = pXMLNoiDung.Replace("<TEN_BENH>", "<TEN_BENH><![CDATA[");
							pXMLNoiDung = value.Replace("</TEN_BENH>", "]]></TEN_BENH>");
						}
						break;
					case 2:
						// Drug rows go through GetXMLDataSet with CDATA on TEN_THUOC, HAM_LUONG
						// and LIEU_DUNG. The outer element is DSACH_CHI_TIET_THUOC and each row is
						// a CHI_TIET_THUOC element.
						DataSet dsChiTietThuoc = new DataSet();
						dsChiTietThuoc.DataSetName = "DSACH_CHI_TIET_THUOC";
						dt.TableName = "CHI_TIET_THUOC";
						dt.Columns["ma_lk"].ColumnName = "MA_LK";
						dt.Columns["stt"].ColumnName = "STT";
						dt.Columns["ma_thuoc"].ColumnName = "MA_THUOC";
						dt.Columns["ma_nhom"].ColumnName = "MA_NHOM";
						dt.Columns["ten_thuoc"].ColumnName = "TEN_THUOC";
						dt.Columns["don_vi_tinh"].ColumnName = "DON_VI_TINH";
						dt.Columns["ham_luong"].ColumnName = "HAM_LUONG";
						dt.Columns["duong_dung"].ColumnName = "DUONG_DUNG";
						dt.Columns["lieu_dung"].ColumnName = "LIEU_DUNG";
						dt.Columns["so_dang_ky"].ColumnName = "SO_DANG_KY";
						dt.Columns["tt_thau"].ColumnName = "TT_THAU";
						dt.Columns["pham_vi"].ColumnName = "PHAM_VI";
						dt.Columns["tyle_tt"].ColumnName = "TYLE_TT";
						dt.Columns["so_luong"].ColumnName = "SO_LUONG";
						dt.Columns["don_gia"].ColumnName = "DON_GIA";
						dt.Columns["thanh_tien"].ColumnName = "THANH_TIEN";
						dt.Columns["muc_huong"].ColumnName = "MUC_HUONG";
						dt.Columns["t_nguonkhac"].ColumnName = "T_NGUONKHAC";
						dt.Columns["t_bntt"].ColumnName = "T_BNTT";
						dt.Columns["t_bhtt"].ColumnName = "T_BHTT";
						dt.Columns["t_bncct"].ColumnName = "T_BNCCT";
						dt.Columns["t_ngoaids"].ColumnName = "T_NGOAIDS";
						dt.Columns["ma_khoa"].ColumnName = "MA_KHOA";
						dt.Columns["ma_bac_si"].ColumnName = "MA_BAC_SI";
						dt.Columns["ma_benh"].ColumnName = "MA_BENH";
						dt.Columns["ngay_yl"].ColumnName = "NGAY_YL";
						dt.Columns["ma_pttt"].ColumnName = "MA_PTTT";
						// The projection fixes the element order in the XML, since GetXMLDataTable
						// writes columns in table order.
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_THUOC", "MA_NHOM", "TEN_THUOC", "DON_VI_TINH", "HAM_LUONG", "DUONG_DUNG", "LIEU_DUNG", "SO_DANG_KY", "TT_THAU", "PHAM_VI", "TYLE_TT", "SO_LUONG", "DON_GIA", "THANH_TIEN", "MUC_HUONG", "T_NGUONKHAC", "T_BNTT", "T_BHTT", "T_BNCCT", "T_NGOAIDS", "MA_KHOA", "MA_BAC_SI", "MA_BENH", "NGAY_YL", "MA_PTTT");
						// A DataTable can belong to only one DataSet. The copy made by ToTable
						// belongs to none, so it can be added here.
						dsChiTietThuoc.Tables.Add(dt);
						pXMLNoiDung = GetXMLDataSet(dsChiTietThuoc, new string[3]
						{
				"TEN_THUOC",
				"HAM_LUONG",
				"LIEU_DUNG"
						}, mahoa);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						break;
					case 3:
						DataSet dsChiTietDvkt = new DataSet();
						dsChiTietDvkt.DataSetName = "DSACH_CHI_TIET_DVKT";
						dt.TableName = "CHI_TIET_DVKT";
						dt.Columns["ma_lk"].ColumnName = "MA_LK";
						dt.Columns["stt"].ColumnName = "STT";
						dt.Columns["ma_dich_vu"].ColumnName = "MA_DICH_VU";
						dt.Columns["ma_vat_tu"].ColumnName = "MA_VAT_TU";
						dt.Columns["ma_nhom"].ColumnName = "MA_NHOM";
						dt.Columns["goi_vtyt"].ColumnName = "GOI_VTYT";
						dt.Columns["ten_vat_tu"].ColumnName = "TEN_VAT_TU";
						dt.Columns["ten_dich_vu"].ColumnName = "TEN_DICH_VU";
						dt.Columns["don_vi_tinh"].ColumnName = "DON_VI_TINH";
						dt.Columns["pham_vi"].ColumnName = "PHAM_VI";
						dt.Columns["so_luong"].ColumnName = "SO_LUONG";
						dt.Columns["don_gia"].ColumnName = "DON_GIA";
						dt.Columns["tt_thau"].ColumnName = "TT_THAU";
						dt.Columns["tyle_tt"].ColumnName = "TYLE_TT";
						dt.Columns["thanh_tien"].ColumnName = "THANH_TIEN";
						dt.Columns["t_trantt"].ColumnName = "T_TRANTT";
						dt.Columns["muc_huong"].ColumnName = "MUC_HUONG";
						dt.Columns["t_nguonkhac"].ColumnName = "T_NGUONKHAC";
						dt.Columns["t_bntt"].ColumnName = "T_BNTT";
						dt.Columns["t_bhtt"].ColumnName = "T_BHTT";
						dt.Columns["t_bncct"].ColumnName = "T_BNCCT";
						dt.Columns["t_ngoaids"].ColumnName = "T_NGOAIDS";
						dt.Columns["ma_khoa"].ColumnName = "MA_KHOA";
						dt.Columns["ma_giuong"].ColumnName = "MA_GIUONG";
						dt.Columns["ma_bac_si"].ColumnName = "MA_BAC_SI";
						dt.Columns["ma_benh"].ColumnName = "MA_BENH";
						dt.Columns["ngay_yl"].ColumnName = "NGAY_YL";
						dt.Columns["ngay_kq"].ColumnName = "NGAY_KQ";
						dt.Columns["ma_pttt"].ColumnName = "MA_PTTT";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_DICH_VU", "MA_VAT_TU", "MA_NHOM", "GOI_VTYT", "TEN_VAT_TU", "TEN_DICH_VU", "DON_VI_TINH", "PHAM_VI", "SO_LUONG", "DON_GIA", "TT_THAU", "TYLE_TT", "THANH_TIEN", "T_TRANTT", "MUC_HUONG", "T_NGUONKHAC", "T_BNTT", "T_BHTT", "T_BNCCT", "T_NGOAIDS", "MA_KHOA", "MA_GIUONG", "MA_BAC_SI", "MA_BENH", "NGAY_YL", "NGAY_KQ", "MA_PTTT");
						dsChiTietDvkt.Tables.Add(dt);
						pXMLNoiDung = GetXMLDataSet(dsChiTietDvkt, new string[2]
						{
				"TEN_VAT_TU",
				"TEN_DICH_VU"
						}, mahoa);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						break;
					case 4:
						DataSet dsChiTietCls = new DataSet();
						dsChiTietCls.DataSetName = "DSACH_CHI_TIET_CLS";
						// Here the projection and copy come first, from lower-case names, so the
						// renames below do not touch the caller's table, unlike bang 1 to 3.
						dt = dt.DefaultView.ToTable(false, "ma_lk", "stt", "ma_dich_vu", "ma_chi_so", "ten_chi_so", "gia_tri", "ma_may", "mo_ta", "ket_luan", "ngay_kq").Copy();
						dt.TableName = "CHI_TIET_CLS";
						dt.Columns["ma_lk"].ColumnName = "MA_LK";
						dt.Columns["stt"].ColumnName = "STT";
						dt.Columns["ma_dich_vu"].ColumnName = "MA_DICH_VU";
						dt.Columns["ma_chi_so"].ColumnName = "MA_CHI_SO";
						dt.Columns["ten_chi_so"].ColumnName = "TEN_CHI_SO";
						dt.Columns["gia_tri"].ColumnName = "GIA_TRI";
						dt.Columns["ma_may"].ColumnName = "MA_MAY";
						dt.Columns["mo_ta"].ColumnName = "MO_TA";
						dt.Columns["ket_luan"].ColumnName = "KET_LUAN";
						dt.Columns["ngay_kq"].ColumnName = "NGAY_KQ";
						dsChiTietCls.Tables.Add(dt);
						pXMLNoiDung = GetXMLDataSet(dsChiTietCls, new string[4]
						{
				"TEN_CHI_SO",
				"GIA_TRI",
				"MO_TA",
				"KET_LUAN"
						}, mahoa);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						// Character 31, the ASCII unit separator, is replaced by a space, because
						// XML 1.0 text does not allow that control character.
						pXMLNoiDung = pXMLNoiDung.Replace(Convert.ToChar(31), ' ');
						break;
					case 5:
						DataSet dsDienBienBenh = new DataSet();
						dsDienBienBenh.DataSetName = "DSACH_CHI_TIET_DIEN_BIEN_BENH";
						// Same project-then-rename pattern; DIEN_BIEN, HOI_CHAN and PHAU_THUAT are
						// wrapped in CDATA.
						dt = dt.DefaultView.ToTable(false, "ma_lk", "stt", "dien_bien", "hoi_chan", "phau_thuat", "ngay_yl").Copy();
						dt.TableName = "CHI_TIET_DIEN_BIEN_BENH";
						dt.Columns["ma_lk"].ColumnName = "MA_LK";
						dt.Columns["stt"].ColumnName = "STT";
						dt.Columns["dien_bien"].ColumnName = "DIEN_BIEN";
						dt.Columns["hoi_chan"].ColumnName = "HOI_CHAN";
						dt.Columns["phau_thuat"].ColumnName = "PHAU_THUAT";
						dt.Columns["ngay_yl"].ColumnName = "NGAY_YL";
						dsDienBienBenh.Tables.Add(dt);
						pXMLNoiDung = GetXMLDataSet(dsDienBienBenh, new string[3]
						{
				"DIEN_BIEN",
				"HOI_CHAN",
				"PHAU_THUAT"
						}, mahoa);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						break;
				}
				// EncoderBase64 encodes the UTF-8 bytes of the XML; with mahoa false, the raw XML
				// text is returned.
				result = (mahoa ? EncoderBase64(pXMLNoiDung) : pXMLNoiDung);
			}
			return result;
		}

		/// <summary>
		/// Serialises one table as Base64 XML. Every column name of the caller's table is
		/// upper-cased in place first. The table is then projected to the fixed column list for
		/// bang 1 to 11 or 13 to 15 and serialised by XMLHelper.GetXMLDataSetByAutoCDDATA. Every
		/// listed column must exist or ToTable throws. bang 12 or an unknown value encodes an empty
		/// string. Null or empty input returns "".
		/// </summary>
		public string GetBase64_XML4750(System.Data.DataTable dt, int bang)
		{
			string result = "";
			if (dt != null && dt.Rows.Count > 0)
			{
				// Upper-casing first lets the source use any letter case for column names, and the
				// caller's table keeps the upper-case names afterward.
				foreach (System.Data.DataColumn column in dt.Columns)
				{
					column.ColumnName = column.ColumnName.ToUpper();
				}
				string pXMLNoiDung = "";
				switch (bang)
				{
					case 1:
						DataSet dsTongHop = new DataSet();
						dsTongHop.DataSetName = "BANG1";
						dt.TableName = "TONG_HOP";
						// ToTable copies the source TableName, so the name set just before becomes
						// the element name for each row.
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "SO_CCCD", "NGAY_SINH", "GIOI_TINH", "NHOM_MAU", "MA_QUOCTICH", "MA_DANTOC", "MA_NGHE_NGHIEP", "DIA_CHI", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "DIEN_THOAI", "MA_THE_BHYT", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "NGAY_MIEN_CCT", "LY_DO_VV", "LY_DO_VNT", "MA_LY_DO_VNT", "CHAN_DOAN_VAO", "CHAN_DOAN_RV", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "MA_PTTT_QT", "MA_DOITUONG_KCB", "MA_NOI_DI", "MA_NOI_DEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "GIAY_CHUYEN_TUYEN", "SO_NGAY_DTRI", "PP_DIEU_TRI", "KET_QUA_DTRI", "MA_LOAI_RV", "GHI_CHU", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI_BV", "T_TONGCHI_BH", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_BHTT_GDV", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "CAN_NANG", "CAN_NANG_CON", "NAM_NAM_LIEN_TUC", "NGAY_TAI_KHAM", "MA_HSBA", "MA_TTDV", "DU_PHONG");
						dsTongHop.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsTongHop, true);
						// For bang 1 the BANG1 wrapper from the DataSet name is removed, leaving
						// the TONG_HOP rows at the top level. Detail layouts such as bang 2 are
						// instead wrapped in an extra CHITIEU element.
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG1>", "")
							.Replace("</BANG1>", "");
						break;
					case 2:
						DataSet dsChiTietThuoc = new DataSet();
						dsChiTietThuoc.DataSetName = "DSACH_CHI_TIET_THUOC";
						dt.TableName = "CHI_TIET_THUOC";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_THUOC", "MA_PP_CHEBIEN", "MA_CSKCB_THUOC", "MA_NHOM", "TEN_THUOC", "DON_VI_TINH", "HAM_LUONG", "DUONG_DUNG", "DANG_BAO_CHE", "LIEU_DUNG", "CACH_DUNG", "SO_DANG_KY", "TT_THAU", "PHAM_VI", "TYLE_TT_BH", "SO_LUONG", "DON_GIA", "THANH_TIEN_BV", "THANH_TIEN_BH", "T_NGUONKHAC_NSNN", "T_NGUONKHAC_VTNN", "T_NGUONKHAC_VTTN", "T_NGUONKHAC_CL", "T_NGUONKHAC", "MUC_HUONG", "T_BNTT", "T_BNCCT", "T_BHTT", "MA_KHOA", "MA_BAC_SI", "MA_DICH_VU", "NGAY_YL", "NGAY_TH_YL", "MA_PTTT", "NGUON_CTRA", "VET_THUONG_TP", "DU_PHONG");
						dsChiTietThuoc.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietThuoc, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_THUOC>" + pXMLNoiDung + "</CHITIEU_CHITIET_THUOC>";
						break;
					case 3:
						DataSet dsChiTietDvkt = new DataSet();
						dsChiTietDvkt.DataSetName = "DSACH_CHI_TIET_DVKT";
						dt.TableName = "CHI_TIET_DVKT";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_DICH_VU", "MA_PTTT_QT", "MA_VAT_TU", "MA_NHOM", "GOI_VTYT", "TEN_VAT_TU", "TEN_DICH_VU", "MA_XANG_DAU", "DON_VI_TINH", "PHAM_VI", "SO_LUONG", "DON_GIA_BV", "DON_GIA_BH", "TT_THAU", "TYLE_TT_DV", "TYLE_TT_BH", "THANH_TIEN_BV", "THANH_TIEN_BH", "T_TRANTT", "MUC_HUONG", "T_NGUONKHAC_NSNN", "T_NGUONKHAC_VTNN", "T_NGUONKHAC_VTTN", "T_NGUONKHAC_CL", "T_NGUONKHAC", "T_BNTT", "T_BNCCT", "T_BHTT", "MA_KHOA", "MA_GIUONG", "MA_BAC_SI", "NGUOI_THUC_HIEN", "MA_BENH", "MA_BENH_YHCT", "NGAY_YL", "NGAY_TH_YL", "NGAY_KQ", "MA_PTTT", "VET_THUONG_TP", "PP_VO_CAM", "VI_TRI_TH_DVKT", "MA_MAY", "MA_HIEU_SP", "TAI_SU_DUNG", "DU_PHONG");
						dsChiTietDvkt.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietDvkt, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_DVKT_VTYT>" + pXMLNoiDung + "</CHITIEU_CHITIET_DVKT_VTYT>";
						break;
					case 4:
						DataSet dsChiTietCls = new DataSet();
						dsChiTietCls.DataSetName = "DSACH_CHI_TIET_CLS";
						dt.TableName = "CHI_TIET_CLS";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_DICH_VU", "MA_CHI_SO", "TEN_CHI_SO", "GIA_TRI", "DON_VI_DO", "MO_TA", "KET_LUAN", "NGAY_KQ", "MA_BS_DOC_KQ", "DU_PHONG");
						dsChiTietCls.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietCls, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						// Unit separator characters are replaced by spaces, as in
						// GetBase64_XML4210.
						pXMLNoiDung = pXMLNoiDung.Replace(Convert.ToChar(31), ' ');
						pXMLNoiDung = "<CHITIEU_CHITIET_DICHVUCANLAMSANG>" + pXMLNoiDung + "</CHITIEU_CHITIET_DICHVUCANLAMSANG>";
						break;
					case 5:
						DataSet dsDienBienBenh = new DataSet();
						dsDienBienBenh.DataSetName = "DSACH_CHI_TIET_DIEN_BIEN_BENH";
						dt.TableName = "CHI_TIET_DIEN_BIEN_BENH";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "DIEN_BIEN_LS", "GIAI_DOAN_BENH", "HOI_CHAN", "PHAU_THUAT", "THOI_DIEM_DBLS", "NGUOI_THUC_HIEN", "DU_PHONG");
						dsDienBienBenh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsDienBienBenh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_DIENBIENLAMSANG>" + pXMLNoiDung + "</CHITIEU_CHITIET_DIENBIENLAMSANG>";
						break;
					case 6:
						DataSet dsHivAids = new DataSet();
						dsHivAids.DataSetName = "DSACH_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS";
						dt.TableName = "HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_THE_BHYT", "SO_CCCD", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "NGAYKD_HIV", "NOI_LAY_MAU_XN", "NOI_XN_KD", "NOI_BDDT_ARV", "BDDT_ARV", "MA_PHAC_DO_DIEU_TRI_BD", "MA_BAC_PHAC_DO_BD", "MA_LYDO_DTRI", "LOAI_DTRI_LAO", "SANG_LOC_LAO", "PHACDO_DTRI_LAO", "NGAYBD_DTRI_LAO", "NGAYKT_DTRI_LAO", "KQ_DTRI_LAO", "MA_LYDO_XNTL_VR", "NGAY_XN_TLVR", "KQ_XNTL_VR", "NGAY_KQ_XN_TLVR", "MA_LOAI_BN", "GIAI_DOAN_LAM_SANG", "NHOM_DOI_TUONG", "MA_TINH_TRANG_DK", "LAN_XN_PCR", "NGAY_XN_PCR", "NGAY_KQ_XN_PCR", "MA_KQ_XN_PCR", "NGAY_NHAN_TT_MANG_THAI", "NGAY_BAT_DAU_DT_CTX", "MA_XU_TRI", "NGAY_BAT_DAU_XU_TRI", "NGAY_KET_THUC_XU_TRI", "MA_PHAC_DO_DIEU_TRI", "MA_BAC_PHAC_DO", "SO_NGAY_CAP_THUOC_ARV", "NGAY_CHUYEN_PHAC_DO", "LY_DO_CHUYEN_PHAC_DO", "MA_CSKCB", "DU_PHONG");
						dsHivAids.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsHivAids, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS>" + pXMLNoiDung + "</CHI_TIEU_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS>";
						break;
					case 7:
						DataSet dsGiayRaVien = new DataSet();
						dsGiayRaVien.DataSetName = "BANG7";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_RA_VIEN";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_LUU_TRU", "MA_YTE", "MA_KHOA_RV", "NGAY_VAO", "NGAY_RA", "MA_DINH_CHI_THAI", "NGUYENNHAN_DINHCHI", "THOIGIAN_DINHCHI", "TUOI_THAI", "CHAN_DOAN_RV", "PP_DIEUTRI", "GHI_CHU", "MA_TTDV", "MA_BS", "TEN_BS", "NGAY_CT", "MA_CHA", "MA_ME", "MA_THE_TAM", "HO_TEN_CHA", "HO_TEN_ME", "SO_NGAY_NGHI", "NGOAITRU_TUNGAY", "NGOAITRU_DENNGAY", "DU_PHONG");
						dsGiayRaVien.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayRaVien, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG7>", "")
							.Replace("</BANG7>", "");
						break;
					case 8:
						DataSet dsTomTatBenhAn = new DataSet();
						dsTomTatBenhAn.DataSetName = "BANG8";
						dt.TableName = "CHI_TIEU_DU_LIEU_TOM_TAT_HO_SO_BENH_AN";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_LOAI_KCB", "HO_TEN_CHA", "HO_TEN_ME", "NGUOI_GIAM_HO", "DON_VI", "NGAY_VAO", "NGAY_RA", "CHAN_DOAN_VAO", "CHAN_DOAN_RV", "QT_BENHLY", "TOMTAT_KQ", "PP_DIEUTRI", "NGAY_SINHCON", "NGAY_CONCHET", "SO_CONCHET", "KET_QUA_DTRI", "GHI_CHU", "MA_TTDV", "NGAY_CT", "MA_THE_TAM", "DU_PHONG");
						dsTomTatBenhAn.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsTomTatBenhAn, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG8>", "")
							.Replace("</BANG8>", "");
						break;
					case 9:
						DataSet dsGiayChungSinh = new DataSet();
						dsGiayChungSinh.DataSetName = "DSACH_GIAYCHUNGSINH";
						dt.TableName = "DU_LIEU_GIAY_CHUNG_SINH";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_BHXH_NND", "MA_THE_NND", "HO_TEN_NND", "NGAYSINH_NND", "MA_DANTOC_NND", "SO_CCCD_NND", "NGAYCAP_CCCD_NND", "NOICAP_CCCD_NND", "NOI_CU_TRU_NND", "MA_QUOCTICH", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "HO_TEN_CHA", "MA_THE_TAM", "HO_TEN_CON", "GIOI_TINH_CON", "SO_CON", "LAN_SINH", "SO_CON_SONG", "CAN_NANG_CON", "NGAY_SINH_CON", "NOI_SINH_CON", "TINH_TRANG_CON", "SINHCON_PHAUTHUAT", "SINHCON_DUOI32TUAN", "GHI_CHU", "NGUOI_DO_DE", "NGUOI_GHI_PHIEU", "NGAY_CT", "SO", "QUYEN_SO", "MA_TTDV", "DU_PHONG");
						dsGiayChungSinh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayChungSinh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_DU_LIEU_GIAY_CHUNG_SINH>" + pXMLNoiDung + "</CHI_TIEU_DU_LIEU_GIAY_CHUNG_SINH>";
						break;
					case 10:
						DataSet dsNghiDuongThai = new DataSet();
						dsNghiDuongThai.DataSetName = "BANG10";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_NGHI_DUONG_THAI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_SERI", "SO_CT", "SO_NGAY", "DON_VI", "CHAN_DOAN_RV", "TU_NGAY", "DEN_NGAY", "MA_TTDV", "TEN_BS", "MA_BS", "NGAY_CT", "DU_PHONG");
						dsNghiDuongThai.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsNghiDuongThai, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG10>", "")
							.Replace("</BANG10>", "");
						break;
					case 11:
						DataSet dsNghiViecBhxh = new DataSet();
						dsNghiViecBhxh.DataSetName = "BANG11";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_CHUNG_NHAN_NGHI_VIEC_HUONG_BAO_HIEM_XA_HOI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_CT", "SO_SERI", "SO_KCB", "DON_VI", "MA_BHXH", "MA_THE_BHYT", "CHAN_DOAN_RV", "PP_DIEUTRI", "MA_DINH_CHI_THAI", "NGUYENNHAN_DINHCHI", "TUOI_THAI", "SO_NGAY_NGHI", "TU_NGAY", "DEN_NGAY", "HO_TEN_CHA", "HO_TEN_ME", "MA_TTDV", "MA_BS", "NGAY_CT", "MA_THE_TAM", "MAU_SO", "DU_PHONG");
						dsNghiViecBhxh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsNghiViecBhxh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG11>", "")
							.Replace("</BANG11>", "");
						break;
					case 13:
						DataSet dsGiayChuyenTuyen = new DataSet();
						dsGiayChuyenTuyen.DataSetName = "BANG13";
						dt.TableName = "CHI_TIEU_GIAYCHUYENTUYEN";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_HOSO", "SO_CHUYENTUYEN", "GIAY_CHUYEN_TUYEN", "MA_CSKCB", "MA_NOI_DI", "MA_NOI_DEN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "MA_QUOCTICH", "MA_DANTOC", "MA_NGHE_NGHIEP", "DIA_CHI", "MA_THE_BHYT", "GT_THE_DEN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "DAU_HIEU_LS", "CHAN_DOAN_RV", "QT_BENHLY", "TOMTAT_KQ", "PP_DIEUTRI", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "TEN_DICH_VU", "TEN_THUOC", "PP_DIEU_TRI", "MA_LOAI_RV", "MA_LYDO_CT", "HUONG_DIEU_TRI", "PHUONGTIEN_VC", "HOTEN_NGUOI_HT", "CHUCDANH_NGUOI_HT", "MA_BAC_SI", "MA_TTDV", "DU_PHONG");
						dsGiayChuyenTuyen.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayChuyenTuyen, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG13>", "")
							.Replace("</BANG13>", "");
						break;
					case 14:
						DataSet dsGiayHenKhamLai = new DataSet();
						dsGiayHenKhamLai.DataSetName = "BANG14";
						dt.TableName = "CHI_TIEU_GIAYHEN_KHAMLAI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_GIAYHEN_KL", "MA_CSKCB", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE_BHYT", "GT_THE_DEN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "NGAY_HEN_KL", "CHAN_DOAN_RV", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "MA_DOITUONG_KCB", "MA_BAC_SI", "MA_TTDV", "NGAY_CT", "DU_PHONG");
						dsGiayHenKhamLai.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayHenKhamLai, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG14>", "")
							.Replace("</BANG14>", "");
						break;
					case 15:
						DataSet dsDieuTriLao = new DataSet();
						dsDieuTriLao.DataSetName = "DSACH_CHITIET_DIEUTRI_BENHLAO";
						dt.TableName = "CHITIET_DIEUTRI_BENHLAO";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "SO_CCCD", "PHANLOAI_LAO_VITRI", "PHANLOAI_LAO_TS", "PHANLOAI_LAO_HIV", "PHANLOAI_LAO_VK", "PHANLOAI_LAO_KT", "LOAI_DTRI_LAO", "NGAYBD_DTRI_LAO", "PHACDO_DTRI_LAO", "NGAYKT_DTRI_LAO", "KET_QUA_DTRI_LAO", "MA_CSKCB", "NGAYKD_HIV", "BDDT_ARV", "NGAY_BAT_DAU_DT_CTX", "DU_PHONG");
						dsDieuTriLao.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsDieuTriLao, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_DIEUTRI_BENHLAO>" + pXMLNoiDung + "</CHI_TIEU_DIEUTRI_BENHLAO>";
						break;
				}
				// There is no flag here, unlike GetBase64_XML4210: the result is always Base64.
				result = EncoderBase64(pXMLNoiDung);
			}
			return result;
		}

		/// <summary>
		/// Same procedure as GetBase64_XML4750, including the in-place upper-casing of the caller's
		/// columns. In bang 13, MA_CSKCB_DI and MA_CSKCB_DEN replace MA_NOI_DI and MA_NOI_DEN, and
		/// TINH_TRANG_CT replaces TEN_DICH_VU, TEN_THUOC and PP_DIEU_TRI.
		/// </summary>
		public string GetBase64_XML3176(System.Data.DataTable dt, int bang)
		{
			string result = "";
			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (System.Data.DataColumn column in dt.Columns)
				{
					column.ColumnName = column.ColumnName.ToUpper();
				}
				string pXMLNoiDung = "";
				switch (bang)
				{
					case 1:
						DataSet dsTongHop = new DataSet();
						dsTongHop.DataSetName = "BANG1";
						dt.TableName = "TONG_HOP";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "SO_CCCD", "NGAY_SINH", "GIOI_TINH", "NHOM_MAU", "MA_QUOCTICH", "MA_DANTOC", "MA_NGHE_NGHIEP", "DIA_CHI", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "DIEN_THOAI", "MA_THE_BHYT", "MA_DKBD", "GT_THE_TU", "GT_THE_DEN", "NGAY_MIEN_CCT", "LY_DO_VV", "LY_DO_VNT", "MA_LY_DO_VNT", "CHAN_DOAN_VAO", "CHAN_DOAN_RV", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "MA_PTTT_QT", "MA_DOITUONG_KCB", "MA_NOI_DI", "MA_NOI_DEN", "MA_TAI_NAN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "GIAY_CHUYEN_TUYEN", "SO_NGAY_DTRI", "PP_DIEU_TRI", "KET_QUA_DTRI", "MA_LOAI_RV", "GHI_CHU", "NGAY_TTOAN", "T_THUOC", "T_VTYT", "T_TONGCHI_BV", "T_TONGCHI_BH", "T_BNTT", "T_BNCCT", "T_BHTT", "T_NGUONKHAC", "T_BHTT_GDV", "NAM_QT", "THANG_QT", "MA_LOAI_KCB", "MA_KHOA", "MA_CSKCB", "MA_KHUVUC", "CAN_NANG", "CAN_NANG_CON", "NAM_NAM_LIEN_TUC", "NGAY_TAI_KHAM", "MA_HSBA", "MA_TTDV", "DU_PHONG");
						dsTongHop.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsTongHop, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG1>", "")
							.Replace("</BANG1>", "");
						break;
					case 2:
						DataSet dsChiTietThuoc = new DataSet();
						dsChiTietThuoc.DataSetName = "DSACH_CHI_TIET_THUOC";
						dt.TableName = "CHI_TIET_THUOC";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_THUOC", "MA_PP_CHEBIEN", "MA_CSKCB_THUOC", "MA_NHOM", "TEN_THUOC", "DON_VI_TINH", "HAM_LUONG", "DUONG_DUNG", "DANG_BAO_CHE", "LIEU_DUNG", "CACH_DUNG", "SO_DANG_KY", "TT_THAU", "PHAM_VI", "TYLE_TT_BH", "SO_LUONG", "DON_GIA", "THANH_TIEN_BV", "THANH_TIEN_BH", "T_NGUONKHAC_NSNN", "T_NGUONKHAC_VTNN", "T_NGUONKHAC_VTTN", "T_NGUONKHAC_CL", "T_NGUONKHAC", "MUC_HUONG", "T_BNTT", "T_BNCCT", "T_BHTT", "MA_KHOA", "MA_BAC_SI", "MA_DICH_VU", "NGAY_YL", "NGAY_TH_YL", "MA_PTTT", "NGUON_CTRA", "VET_THUONG_TP", "DU_PHONG");
						dsChiTietThuoc.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietThuoc, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_THUOC>" + pXMLNoiDung + "</CHITIEU_CHITIET_THUOC>";
						break;
					case 3:
						DataSet dsChiTietDvkt = new DataSet();
						dsChiTietDvkt.DataSetName = "DSACH_CHI_TIET_DVKT";
						dt.TableName = "CHI_TIET_DVKT";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_DICH_VU", "MA_PTTT_QT", "MA_VAT_TU", "MA_NHOM", "GOI_VTYT", "TEN_VAT_TU", "TEN_DICH_VU", "MA_XANG_DAU", "DON_VI_TINH", "PHAM_VI", "SO_LUONG", "DON_GIA_BV", "DON_GIA_BH", "TT_THAU", "TYLE_TT_DV", "TYLE_TT_BH", "THANH_TIEN_BV", "THANH_TIEN_BH", "T_TRANTT", "MUC_HUONG", "T_NGUONKHAC_NSNN", "T_NGUONKHAC_VTNN", "T_NGUONKHAC_VTTN", "T_NGUONKHAC_CL", "T_NGUONKHAC", "T_BNTT", "T_BNCCT", "T_BHTT", "MA_KHOA", "MA_GIUONG", "MA_BAC_SI", "NGUOI_THUC_HIEN", "MA_BENH", "MA_BENH_YHCT", "NGAY_YL", "NGAY_TH_YL", "NGAY_KQ", "MA_PTTT", "VET_THUONG_TP", "PP_VO_CAM", "VI_TRI_TH_DVKT", "MA_MAY", "MA_HIEU_SP", "TAI_SU_DUNG", "DU_PHONG");
						dsChiTietDvkt.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietDvkt, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_DVKT_VTYT>" + pXMLNoiDung + "</CHITIEU_CHITIET_DVKT_VTYT>";
						break;
					case 4:
						DataSet dsChiTietCls = new DataSet();
						dsChiTietCls.DataSetName = "DSACH_CHI_TIET_CLS";
						dt.TableName = "CHI_TIET_CLS";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_DICH_VU", "MA_CHI_SO", "TEN_CHI_SO", "GIA_TRI", "DON_VI_DO", "MO_TA", "KET_LUAN", "NGAY_KQ", "MA_BS_DOC_KQ", "DU_PHONG");
						dsChiTietCls.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsChiTietCls, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = pXMLNoiDung.Replace(Convert.ToChar(31), ' ');
						pXMLNoiDung = "<CHITIEU_CHITIET_DICHVUCANLAMSANG>" + pXMLNoiDung + "</CHITIEU_CHITIET_DICHVUCANLAMSANG>";
						break;
					case 5:
						DataSet dsDienBienBenh = new DataSet();
						dsDienBienBenh.DataSetName = "DSACH_CHI_TIET_DIEN_BIEN_BENH";
						dt.TableName = "CHI_TIET_DIEN_BIEN_BENH";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "DIEN_BIEN_LS", "GIAI_DOAN_BENH", "HOI_CHAN", "PHAU_THUAT", "THOI_DIEM_DBLS", "NGUOI_THUC_HIEN", "DU_PHONG");
						dsDienBienBenh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsDienBienBenh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHITIEU_CHITIET_DIENBIENLAMSANG>" + pXMLNoiDung + "</CHITIEU_CHITIET_DIENBIENLAMSANG>";
						break;
					case 6:
						DataSet dsHivAids = new DataSet();
						dsHivAids.DataSetName = "DSACH_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS";
						dt.TableName = "HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_THE_BHYT", "SO_CCCD", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "NGAYKD_HIV", "NOI_LAY_MAU_XN", "NOI_XN_KD", "NOI_BDDT_ARV", "BDDT_ARV", "MA_PHAC_DO_DIEU_TRI_BD", "MA_BAC_PHAC_DO_BD", "MA_LYDO_DTRI", "LOAI_DTRI_LAO", "SANG_LOC_LAO", "PHACDO_DTRI_LAO", "NGAYBD_DTRI_LAO", "NGAYKT_DTRI_LAO", "KQ_DTRI_LAO", "MA_LYDO_XNTL_VR", "NGAY_XN_TLVR", "KQ_XNTL_VR", "NGAY_KQ_XN_TLVR", "MA_LOAI_BN", "GIAI_DOAN_LAM_SANG", "NHOM_DOI_TUONG", "MA_TINH_TRANG_DK", "LAN_XN_PCR", "NGAY_XN_PCR", "NGAY_KQ_XN_PCR", "MA_KQ_XN_PCR", "NGAY_NHAN_TT_MANG_THAI", "NGAY_BAT_DAU_DT_CTX", "MA_XU_TRI", "NGAY_BAT_DAU_XU_TRI", "NGAY_KET_THUC_XU_TRI", "MA_PHAC_DO_DIEU_TRI", "MA_BAC_PHAC_DO", "SO_NGAY_CAP_THUOC_ARV", "NGAY_CHUYEN_PHAC_DO", "LY_DO_CHUYEN_PHAC_DO", "MA_CSKCB", "DU_PHONG");
						dsHivAids.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsHivAids, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS>" + pXMLNoiDung + "</CHI_TIEU_HO_SO_BENH_AN_CHAM_SOC_VA_DIEU_TRI_HIV_AIDS>";
						break;
					case 7:
						DataSet dsGiayRaVien = new DataSet();
						dsGiayRaVien.DataSetName = "BANG7";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_RA_VIEN";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_LUU_TRU", "MA_YTE", "MA_KHOA_RV", "NGAY_VAO", "NGAY_RA", "MA_DINH_CHI_THAI", "NGUYENNHAN_DINHCHI", "THOIGIAN_DINHCHI", "TUOI_THAI", "CHAN_DOAN_RV", "PP_DIEUTRI", "GHI_CHU", "MA_TTDV", "MA_BS", "TEN_BS", "NGAY_CT", "MA_CHA", "MA_ME", "MA_THE_TAM", "HO_TEN_CHA", "HO_TEN_ME", "SO_NGAY_NGHI", "NGOAITRU_TUNGAY", "NGOAITRU_DENNGAY", "DU_PHONG");
						dsGiayRaVien.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayRaVien, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG7>", "")
							.Replace("</BANG7>", "");
						break;
					case 8:
						DataSet dsTomTatBenhAn = new DataSet();
						dsTomTatBenhAn.DataSetName = "BANG8";
						dt.TableName = "CHI_TIEU_DU_LIEU_TOM_TAT_HO_SO_BENH_AN";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_LOAI_KCB", "HO_TEN_CHA", "HO_TEN_ME", "NGUOI_GIAM_HO", "DON_VI", "NGAY_VAO", "NGAY_RA", "CHAN_DOAN_VAO", "CHAN_DOAN_RV", "QT_BENHLY", "TOMTAT_KQ", "PP_DIEUTRI", "NGAY_SINHCON", "NGAY_CONCHET", "SO_CONCHET", "KET_QUA_DTRI", "GHI_CHU", "MA_TTDV", "NGAY_CT", "MA_THE_TAM", "DU_PHONG");
						dsTomTatBenhAn.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsTomTatBenhAn, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG8>", "")
							.Replace("</BANG8>", "");
						break;
					case 9:
						DataSet dsGiayChungSinh = new DataSet();
						dsGiayChungSinh.DataSetName = "DSACH_GIAYCHUNGSINH";
						dt.TableName = "DU_LIEU_GIAY_CHUNG_SINH";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "MA_BHXH_NND", "MA_THE_NND", "HO_TEN_NND", "NGAYSINH_NND", "MA_DANTOC_NND", "SO_CCCD_NND", "NGAYCAP_CCCD_NND", "NOICAP_CCCD_NND", "NOI_CU_TRU_NND", "MA_QUOCTICH", "MATINH_CU_TRU", "MAHUYEN_CU_TRU", "MAXA_CU_TRU", "HO_TEN_CHA", "MA_THE_TAM", "HO_TEN_CON", "GIOI_TINH_CON", "SO_CON", "LAN_SINH", "SO_CON_SONG", "CAN_NANG_CON", "NGAY_SINH_CON", "NOI_SINH_CON", "TINH_TRANG_CON", "SINHCON_PHAUTHUAT", "SINHCON_DUOI32TUAN", "GHI_CHU", "NGUOI_DO_DE", "NGUOI_GHI_PHIEU", "NGAY_CT", "SO", "QUYEN_SO", "MA_TTDV", "DU_PHONG");
						dsGiayChungSinh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayChungSinh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_DU_LIEU_GIAY_CHUNG_SINH>" + pXMLNoiDung + "</CHI_TIEU_DU_LIEU_GIAY_CHUNG_SINH>";
						break;
					case 10:
						DataSet dsNghiDuongThai = new DataSet();
						dsNghiDuongThai.DataSetName = "BANG10";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_NGHI_DUONG_THAI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_SERI", "SO_CT", "SO_NGAY", "DON_VI", "CHAN_DOAN_RV", "TU_NGAY", "DEN_NGAY", "MA_TTDV", "TEN_BS", "MA_BS", "NGAY_CT", "DU_PHONG");
						dsNghiDuongThai.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsNghiDuongThai, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG10>", "")
							.Replace("</BANG10>", "");
						break;
					case 11:
						DataSet dsNghiViecBhxh = new DataSet();
						dsNghiViecBhxh.DataSetName = "BANG11";
						dt.TableName = "CHI_TIEU_DU_LIEU_GIAY_CHUNG_NHAN_NGHI_VIEC_HUONG_BAO_HIEM_XA_HOI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_CT", "SO_SERI", "SO_KCB", "DON_VI", "MA_BHXH", "MA_THE_BHYT", "CHAN_DOAN_RV", "PP_DIEUTRI", "MA_DINH_CHI_THAI", "NGUYENNHAN_DINHCHI", "TUOI_THAI", "SO_NGAY_NGHI", "TU_NGAY", "DEN_NGAY", "HO_TEN_CHA", "HO_TEN_ME", "MA_TTDV", "MA_BS", "NGAY_CT", "MA_THE_TAM", "MAU_SO", "DU_PHONG");
						dsNghiViecBhxh.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsNghiViecBhxh, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG11>", "")
							.Replace("</BANG11>", "");
						break;
					case 13:
						DataSet dsGiayChuyenTuyen = new DataSet();
						dsGiayChuyenTuyen.DataSetName = "BANG13";
						dt.TableName = "CHI_TIEU_GIAYCHUYENTUYEN";
						// The source table must supply MA_CSKCB_DI, MA_CSKCB_DEN and TINH_TRANG_CT
						// for this list.
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_HOSO", "SO_CHUYENTUYEN", "GIAY_CHUYEN_TUYEN", "MA_CSKCB", "MA_CSKCB_DI", "MA_CSKCB_DEN", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "MA_QUOCTICH", "MA_DANTOC", "MA_NGHE_NGHIEP", "DIA_CHI", "MA_THE_BHYT", "GT_THE_DEN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "DAU_HIEU_LS", "CHAN_DOAN_RV", "QT_BENHLY", "TOMTAT_KQ", "PP_DIEUTRI", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "TINH_TRANG_CT", "MA_LOAI_RV", "MA_LYDO_CT", "HUONG_DIEU_TRI", "PHUONGTIEN_VC", "HOTEN_NGUOI_HT", "CHUCDANH_NGUOI_HT", "MA_BAC_SI", "MA_TTDV", "DU_PHONG");
						dsGiayChuyenTuyen.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayChuyenTuyen, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG13>", "")
							.Replace("</BANG13>", "");
						break;
					case 14:
						DataSet dsGiayHenKhamLai = new DataSet();
						dsGiayHenKhamLai.DataSetName = "BANG14";
						dt.TableName = "CHI_TIEU_GIAYHEN_KHAMLAI";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "SO_GIAYHEN_KL", "MA_CSKCB", "HO_TEN", "NGAY_SINH", "GIOI_TINH", "DIA_CHI", "MA_THE_BHYT", "GT_THE_DEN", "NGAY_VAO", "NGAY_VAO_NOI_TRU", "NGAY_RA", "NGAY_HEN_KL", "CHAN_DOAN_RV", "MA_BENH_CHINH", "MA_BENH_KT", "MA_BENH_YHCT", "MA_DOITUONG_KCB", "MA_BAC_SI", "MA_TTDV", "NGAY_CT", "DU_PHONG");
						dsGiayHenKhamLai.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsGiayHenKhamLai, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'")
							.Replace("<BANG14>", "")
							.Replace("</BANG14>", "");
						break;
					case 15:
						DataSet dsDieuTriLao = new DataSet();
						dsDieuTriLao.DataSetName = "DSACH_CHITIET_DIEUTRI_BENHLAO";
						dt.TableName = "CHITIET_DIEUTRI_BENHLAO";
						dt = dt.DefaultView.ToTable(false, "MA_LK", "STT", "MA_BN", "HO_TEN", "SO_CCCD", "PHANLOAI_LAO_VITRI", "PHANLOAI_LAO_TS", "PHANLOAI_LAO_HIV", "PHANLOAI_LAO_VK", "PHANLOAI_LAO_KT", "LOAI_DTRI_LAO", "NGAYBD_DTRI_LAO", "PHACDO_DTRI_LAO", "NGAYKT_DTRI_LAO", "KET_QUA_DTRI_LAO", "MA_CSKCB", "NGAYKD_HIV", "BDDT_ARV", "NGAY_BAT_DAU_DT_CTX", "DU_PHONG");
						dsDieuTriLao.Tables.Add(dt);
						pXMLNoiDung = XMLHelper.GetXMLDataSetByAutoCDDATA(dsDieuTriLao, true);
						pXMLNoiDung = pXMLNoiDung.Replace("&lt;", "<").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&quot;", "\"")
							.Replace("&apos;", "'");
						pXMLNoiDung = "<CHI_TIEU_DIEUTRI_BENHLAO>" + pXMLNoiDung + "</CHI_TIEU_DIEUTRI_BENHLAO>";
						break;
				}
				result = EncoderBase64(pXMLNoiDung);
			}
			return result;
		}

		/// <summary>
		/// Combines two item tables, dtNgoai and dtNoi, into one with the columns soluongngoai,
		/// soluongnoi and their total soluong. If one side is empty, the other side is copied, its
		/// soluong goes to its own column and the other column gets 0. Otherwise, dtNoi rows are
		/// matched to dtNgoai rows on mahh, giaban, gianhap and tyle_tt: a match adds its money
		/// columns and an unmatched row is appended. Example: dtNgoai quantity 5 with thanhtien 100
		/// and dtNoi quantity 3 with 60 give 5, 3, total 8 and 160.
		/// </summary>
		public System.Data.DataTable MergeTableMau19(System.Data.DataTable dtNgoai, System.Data.DataTable dtNoi)
		{
			System.Data.DataTable dataTable;
			if (dtNgoai.Rows.Count == 0)
			{
				// In this branch soluong keeps its original value and is copied into soluongnoi.
				dataTable = dtNoi.Copy();
				System.Data.DataColumn column = new System.Data.DataColumn("soluongngoai", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				column = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				foreach (System.Data.DataRow row in dataTable.Rows)
				{
					row["soluongnoi"] = row["soluong"];
					row["soluongngoai"] = 0;
				}
				dataTable.AcceptChanges();
				return dataTable;
			}
			if (dtNoi.Rows.Count == 0)
			{
				dataTable = dtNgoai.Copy();
				System.Data.DataColumn column = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				column = new System.Data.DataColumn("soluongngoai", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				foreach (System.Data.DataRow row in dataTable.Rows)
				{
					row["soluongnoi"] = 0;
					row["soluongngoai"] = row["soluong"];
				}
				dataTable.AcceptChanges();
				return dataTable;
			}
			dataTable = dtNgoai.Copy();
			// The dtNgoai quantity column is renamed and a new, empty soluong column is added; the
			// final pass fills it.
			dataTable.Columns["soluong"].ColumnName = "soluongngoai";
			System.Data.DataColumn column2 = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
			dataTable.Columns.Add(column2);
			column2 = new System.Data.DataColumn("soluong", Type.GetType("System.Decimal"));
			dataTable.Columns.Add(column2);
			foreach (System.Data.DataRow rowNoi in dtNoi.Rows)
			{
				string mahh = rowNoi["mahh"]?.ToString() ?? "";
				// Each numeric field is parsed from text; a null, empty or unparsable value counts
				// as 0.
				decimal giaban = default(decimal);
				try
				{
					giaban = decimal.Parse(rowNoi["giaban"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal gianhap = default(decimal);
				try
				{
					gianhap = decimal.Parse(rowNoi["gianhap"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal thanhtien = default(decimal);
				try
				{
					thanhtien = decimal.Parse(rowNoi["thanhtien"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal tBhtt = default(decimal);
				try
				{
					tBhtt = decimal.Parse(rowNoi["t_bhtt"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal soluong = default(decimal);
				try
				{
					soluong = decimal.Parse(rowNoi["soluong"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal tyleTt = default(decimal);
				try
				{
					tyleTt = decimal.Parse(rowNoi["tyle_tt"]?.ToString() ?? "");
				}
				catch
				{
				}
				// The filter embeds the parsed decimals as text. A matched row keeps all of
				// dtNgoai's other column values.
				System.Data.DataRow[] found = dataTable.Select("mahh = '" + mahh.Replace("'", "''") + "' AND giaban = " + giaban + " AND gianhap = " + gianhap + " AND tyle_tt = " + tyleTt);
				if (found.GetLength(0) > 0)
				{
					int index = dataTable.Rows.IndexOf(found[0]);
					decimal thanhtienCu = default(decimal);
					try
					{
						thanhtienCu = decimal.Parse(found[0]["thanhtien"]?.ToString() ?? "");
					}
					catch
					{
					}
					decimal tBhttCu = default(decimal);
					try
					{
						tBhttCu = decimal.Parse(found[0]["t_bhtt"]?.ToString() ?? "");
					}
					catch
					{
					}
					dataTable.Rows[index]["soluongnoi"] = soluong;
					// thanhtien and t_bhtt become the sum of both sides, for example 100 + 60 =
					// 160.
					dataTable.Rows[index]["thanhtien"] = thanhtienCu + thanhtien;
					dataTable.Rows[index]["t_bhtt"] = tBhttCu + tBhtt;
					dataTable.AcceptChanges();
					continue;
				}
				// Unmatched rows copy the named columns from dtNoi, so both tables must have all
				// of them; soluongngoai is set to 0.
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["kho"] = rowNoi["kho"];
				dataRow["mahh"] = rowNoi["mahh"];
				dataRow["tenhh"] = rowNoi["tenhh"];
				dataRow["matt"] = rowNoi["matt"];
				dataRow["mahhthau"] = rowNoi["mahhthau"];
				dataRow["tenhc"] = rowNoi["tenhc"];
				dataRow["hamluong"] = rowNoi["hamluong"];
				dataRow["dvt"] = rowNoi["dvt"];
				dataRow["sodk"] = rowNoi["sodk"];
				dataRow["gianhap"] = rowNoi["gianhap"];
				dataRow["giaban"] = rowNoi["giaban"];
				dataRow["tendv"] = rowNoi["tendv"];
				dataRow["thanhtien"] = rowNoi["thanhtien"];
				dataRow["t_bhtt"] = rowNoi["t_bhtt"];
				dataRow["mabv"] = rowNoi["mabv"];
				dataRow["loaikcb"] = rowNoi["loaikcb"];
				dataRow["chonin"] = rowNoi["chonin"];
				dataRow["quicachdg"] = rowNoi["quicachdg"];
				dataRow["stt_thau"] = rowNoi["stt_thau"];
				dataRow["stt_byt"] = rowNoi["stt_byt"];
				dataRow["tenhh_byt"] = rowNoi["tenhh_byt"];
				dataRow["mahh_byt"] = rowNoi["mahh_byt"];
				dataRow["tyle_tt"] = rowNoi["tyle_tt"];
				dataRow["soluongngoai"] = 0;
				dataRow["soluongnoi"] = soluong;
				dataTable.Rows.Add(dataRow);
			}
			// Final pass: a row whose soluong is still blank gets soluongnoi + soluongngoai, and a
			// blank soluongnoi becomes 0. A dtNgoai row with no match therefore ends with
			// soluongnoi 0 and soluong equal to its dtNgoai quantity.
			foreach (System.Data.DataRow row in dataTable.Rows)
			{
				string soluongText = row["soluong"]?.ToString() ?? "";
				string soluongNoiText = row["soluongnoi"]?.ToString() ?? "";
				string soluongNgoaiText = row["soluongngoai"]?.ToString() ?? "";
				if (soluongText.Trim().Equals(""))
				{
					decimal soluongNoi = default(decimal);
					decimal soluongNgoai = default(decimal);
					try
					{
						soluongNoi = decimal.Parse(soluongNoiText);
					}
					catch
					{
					}
					try
					{
						soluongNgoai = decimal.Parse(soluongNgoaiText);
					}
					catch
					{
					}
					row["soluong"] = soluongNoi + soluongNgoai;
				}
				if (soluongNoiText.Trim().Equals(""))
				{
					row["soluongnoi"] = 0;
				}
				dataTable.AcceptChanges();
			}
			return dataTable;
		}

		/// <summary>
		/// Same merge as MergeTableMau19, but rows are matched on mahh, giaban2, giaban and
		/// tyle_tt. Unmatched dtNoi rows copy a different column set, including manhom, loaikhoql,
		/// dangbc, duongdung and madd.
		/// </summary>
		public System.Data.DataTable MergeTableMau20(System.Data.DataTable dtNgoai, System.Data.DataTable dtNoi)
		{
			System.Data.DataTable dataTable;
			if (dtNgoai.Rows.Count == 0)
			{
				dataTable = dtNoi.Copy();
				System.Data.DataColumn column = new System.Data.DataColumn("soluongngoai", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				column = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				foreach (System.Data.DataRow row in dataTable.Rows)
				{
					row["soluongnoi"] = row["soluong"];
					row["soluongngoai"] = 0;
				}
				dataTable.AcceptChanges();
				return dataTable;
			}
			if (dtNoi.Rows.Count == 0)
			{
				dataTable = dtNgoai.Copy();
				System.Data.DataColumn column = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				column = new System.Data.DataColumn("soluongngoai", Type.GetType("System.Decimal"));
				dataTable.Columns.Add(column);
				foreach (System.Data.DataRow row in dataTable.Rows)
				{
					row["soluongnoi"] = 0;
					row["soluongngoai"] = row["soluong"];
				}
				dataTable.AcceptChanges();
				return dataTable;
			}
			dataTable = dtNgoai.Copy();
			dataTable.Columns["soluong"].ColumnName = "soluongngoai";
			System.Data.DataColumn column2 = new System.Data.DataColumn("soluongnoi", Type.GetType("System.Decimal"));
			dataTable.Columns.Add(column2);
			column2 = new System.Data.DataColumn("soluong", Type.GetType("System.Decimal"));
			dataTable.Columns.Add(column2);
			foreach (System.Data.DataRow rowNoi in dtNoi.Rows)
			{
				string mahh = rowNoi["mahh"]?.ToString() ?? "";
				decimal giaban = default(decimal);
				try
				{
					giaban = decimal.Parse(rowNoi["giaban"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal giaban2 = default(decimal);
				try
				{
					giaban2 = decimal.Parse(rowNoi["giaban2"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal thanhtien = default(decimal);
				try
				{
					thanhtien = decimal.Parse(rowNoi["thanhtien"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal tBhtt = default(decimal);
				try
				{
					tBhtt = decimal.Parse(rowNoi["t_bhtt"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal soluong = default(decimal);
				try
				{
					soluong = decimal.Parse(rowNoi["soluong"]?.ToString() ?? "");
				}
				catch
				{
				}
				decimal tyleTt = default(decimal);
				try
				{
					tyleTt = decimal.Parse(rowNoi["tyle_tt"]?.ToString() ?? "");
				}
				catch
				{
				}
				// gianhap is not part of this key; giaban2 takes its place.
				System.Data.DataRow[] found = dataTable.Select("mahh = '" + mahh.Replace("'", "''") + "' AND giaban2 = " + giaban2 + " AND giaban = " + giaban + " AND tyle_tt = " + tyleTt);
				if (found.GetLength(0) > 0)
				{
					int index = dataTable.Rows.IndexOf(found[0]);
					decimal thanhtienCu = default(decimal);
					try
					{
						thanhtienCu = decimal.Parse(found[0]["thanhtien"]?.ToString() ?? "");
					}
					catch
					{
					}
					decimal tBhttCu = default(decimal);
					try
					{
						tBhttCu = decimal.Parse(found[0]["t_bhtt"]?.ToString() ?? "");
					}
					catch
					{
					}
					dataTable.Rows[index]["soluongnoi"] = soluong;
					dataTable.Rows[index]["thanhtien"] = thanhtienCu + thanhtien;
					dataTable.Rows[index]["t_bhtt"] = tBhttCu + tBhtt;
					dataTable.AcceptChanges();
					continue;
				}
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["kho"] = rowNoi["kho"];
				dataRow["manhom"] = rowNoi["manhom"];
				dataRow["loaikhoql"] = rowNoi["loaikhoql"];
				dataRow["mahh"] = rowNoi["mahh"];
				dataRow["tenhh"] = rowNoi["tenhh"];
				dataRow["matt"] = rowNoi["matt"];
				dataRow["mahhthau"] = rowNoi["mahhthau"];
				dataRow["tenhc"] = rowNoi["tenhc"];
				dataRow["hamluong"] = rowNoi["hamluong"];
				dataRow["dvt"] = rowNoi["dvt"];
				dataRow["sodk"] = rowNoi["sodk"];
				dataRow["giaban"] = rowNoi["giaban"];
				dataRow["giaban2"] = rowNoi["giaban2"];
				dataRow["tendv"] = rowNoi["tendv"];
				dataRow["thanhtien"] = rowNoi["thanhtien"];
				dataRow["t_bhtt"] = rowNoi["t_bhtt"];
				dataRow["mabv"] = rowNoi["mabv"];
				dataRow["loaikcb"] = rowNoi["loaikcb"];
				dataRow["chonin"] = rowNoi["chonin"];
				dataRow["quicachdg"] = rowNoi["quicachdg"];
				dataRow["dangbc"] = rowNoi["dangbc"];
				dataRow["mahh_byt"] = rowNoi["mahh_byt"];
				dataRow["stt_byt"] = rowNoi["stt_byt"];
				dataRow["stt_thau"] = rowNoi["stt_thau"];
				dataRow["duongdung"] = rowNoi["duongdung"];
				dataRow["madd"] = rowNoi["madd"];
				dataRow["tenhh_byt"] = rowNoi["tenhh_byt"];
				dataRow["tyle_tt"] = rowNoi["tyle_tt"];
				dataRow["soluongngoai"] = 0;
				dataRow["soluongnoi"] = soluong;
				dataTable.Rows.Add(dataRow);
			}
			foreach (System.Data.DataRow row in dataTable.Rows)
			{
				string soluongText = row["soluong"]?.ToString() ?? "";
				string soluongNoiText = row["soluongnoi"]?.ToString() ?? "";
				string soluongNgoaiText = row["soluongngoai"]?.ToString() ?? "";
				if (soluongText.Trim().Equals(""))
				{
					decimal soluongNoi = default(decimal);
					decimal soluongNgoai = default(decimal);
					try
					{
						soluongNoi = decimal.Parse(soluongNoiText);
					}
					catch
					{
					}
					try
					{
						soluongNgoai = decimal.Parse(soluongNgoaiText);
					}
					catch
					{
					}
					row["soluong"] = soluongNoi + soluongNgoai;
				}
				if (soluongNoiText.Trim().Equals(""))
				{
					row["soluongnoi"] = 0;
				}
				dataTable.AcceptChanges();
			}
			return dataTable;
		}

		/// <summary>
		/// Phương thức mã hóa base64.
		/// </summary>
		public string EncoderBase64(string stText)
		{
			// Encodes the UTF-8 bytes of stText with BLLCLS's Base64Encoder; the XML export
			// methods above pass their output through here.
			byte[] bytes = Encoding.UTF8.GetBytes(stText);
			BLLCLS.Classes.Base64Encoder base64Encoder = new BLLCLS.Classes.Base64Encoder(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(base64Encoder.GetEncoded());
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Giải mã base64.
		/// </summary>
		public string DecodeBase64(string stText)
		{
			// Inverse of EncoderBase64: decodes the characters to bytes and reads those bytes as
			// UTF-8.
			BLLCLS.Classes.Base64Decoder base64Decoder = new BLLCLS.Classes.Base64Decoder(stText.ToCharArray());
			byte[] decoded = base64Decoder.GetDecoded();
			return Encoding.UTF8.GetString(decoded);
		}

		/// <summary>
		/// Lấy danh sách loại báo cáo (tháng, quí, 6 tháng, 9 tháng, năm).
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetBCQuiNam()
		{
			// Same rows as GetLoaiBaoCao, but a failure is shown and the partly built table is
			// returned instead of the exception being rethrown.
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["id"] = "tg";
				dataRow["name"] = "BC Tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "qi";
				dataRow["name"] = "BC Quí";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "6t";
				dataRow["name"] = "BC 6 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "9t";
				dataRow["name"] = "BC 9 tháng";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "12t";
				dataRow["name"] = "BC năm";
				dataTable.Rows.Add(dataRow);
				return dataTable;
			}
			catch (Exception ex)
			{
				MsgBoxAdv.Error("Lỗi", ex);
				return dataTable;
			}
		}

		/// <summary>
		/// Quarter list with ids q1 to q4 and names "1" to "4"; the ids match the quarter ids in
		/// GetLoaiBaoCaoFull.
		/// </summary>
		public System.Data.DataTable GetBCQui()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				dataTable.Columns.Add(new System.Data.DataColumn("id"));
				dataTable.Columns.Add(new System.Data.DataColumn("name"));
				System.Data.DataRow dataRow = dataTable.NewRow();
				dataRow["id"] = "q1";
				dataRow["name"] = "1";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q2";
				dataRow["name"] = "2";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q3";
				dataRow["name"] = "3";
				dataTable.Rows.Add(dataRow);
				dataRow = dataTable.NewRow();
				dataRow["id"] = "q4";
				dataRow["name"] = "4";
				dataTable.Rows.Add(dataRow);
				return dataTable;
			}
			catch (Exception ex)
			{
				MsgBoxAdv.Error("Lỗi", ex);
				return dataTable;
			}
		}

		/// <summary>
		/// Returns a copy of the ThangKT table. On error the message is shown and an empty table is
		/// returned.
		/// </summary>
		public System.Data.DataTable GetBCNam()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			try
			{
				ThangKT thangKT = new ThangKT();
				dataTable = thangKT.GetThangKT().Copy();
				dataTable.AcceptChanges();
				return dataTable;
			}
			catch (Exception ex)
			{
				MsgBoxAdv.Error("Lỗi", ex);
				return dataTable;
			}
		}
	}
}
