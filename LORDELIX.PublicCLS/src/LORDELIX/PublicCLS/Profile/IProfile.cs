using System.Data;

using LORDELIX.PublicCLS.Profile;

namespace LORDELIX.PublicCLS.Profile
{
    /// <summary>
    /// Lớp định nghĩa hồ sơ
    /// </summary>
    /// <remarks>
    /// Một hồ sơ bao gồm tên và danh sách các cặp (Option-Value) trong các section
    /// </remarks>
	public interface IProfile : IReadOnlyProfile, System.ICloneable
	{
		/// <summary>
        /// Tên hồ sơ
        /// </summary>
		string Name {get; set;}
        /// <summary>
        /// Tên hồ sơ nếu không đặt tên xác định
        /// </summary>
		string DefaultName {get;}
        /// <summary>
        /// Trạng thái chỉ đọc
        /// </summary>
		bool ReadOnly {get; set;}
        /// <summary>
        /// Gán giá trị
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="entry">Key</param>
        /// <param name="value">Value</param>
		void SetValue(string section, string entry, object value);
        /// <summary>
        /// Loại bỏ một cặp
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="entry">Key</param>
        void RemoveEntry(string section, string entry);
        /// <summary>
        /// Loại bỏ một section
        /// </summary>
        /// <param name="section">Tên section</param>
        void RemoveSection(string section);
        /// <summary>
        /// Đặt nội dung từ DataSet
        /// </summary>
        /// <param name="ds">DataSet chứa nội dung</param>
        void SetDataSet(DataSet ds);

        /// <summary>
        /// Tạo bản chỉ đọc
        /// </summary>
        /// <returns>Bản sao đối tượng với trạng thái chỉ đọc</returns>
        IReadOnlyProfile CloneReadOnly();

        /// <summary>
        /// Xảy ra trước khi thay đổi hồ sơ
        /// </summary>
        event ProfileChangingHandler Changing;
        /// <summary>
        /// Xảy ra sau khi thay đổi hồ sơ
        /// </summary>
        event ProfileChangedHandler Changed;
	}

    /// <summary>
    /// Lọa hồ sơ chỉ đọc
    /// </summary>
    /// <remarks>
    /// Nhóm các lớp phương thức thao tác trên các hồ sơ chỉ đọc
    /// </remarks>
    public interface IReadOnlyProfile : System.ICloneable
    {
        /// <summary>
        /// Tên hồ sơ
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Lấy giá trị
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <param name="entry">Key</param>
        /// <returns>Giá trị</returns>
        object GetValue(string section, string entry);
        /// <summary>
        /// Lấy giá trị kiểu chuỗi
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <param name="entry">Key</param>
        /// <param name="defaultValue">Giá trị mặc định được trả về nếu không tìm thấy</param>
        /// <returns>Giá trị đọc được hoặc giá trị mặc định nếu không tìm thấy</returns>
        string GetValue(string section, string entry, string defaultValue);
        /// <summary>
        /// Lấy giá trị kiểu số nguyên
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <param name="entry">Key</param>
        /// <param name="defaultValue">Giá trị mặc định được trả về nếu không tìm thấy</param>
        /// <returns>Giá trị đọc được hoặc giá trị mặc định nếu không tìm thấy</returns>
        int GetValue(string section, string entry, int defaultValue);
        /// <summary>
        /// Lấy giá trị kiểu số thực
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <param name="entry">Key</param>
        /// <param name="defaultValue">Giá trị mặc định được trả về nếu không tìm thấy</param>
        /// <returns>Giá trị đọc được hoặc giá trị mặc định nếu không tìm thấy</returns>
        double GetValue(string section, string entry, double defaultValue);
        /// <summary>
        /// Lấy giá trị kiểu boolean
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <param name="entry">Key</param>
        /// <param name="defaultValue">Giá trị mặc định được trả về nếu không tìm thấy</param>
        /// <returns>Giá trị đọc được hoặc giá trị mặc định nếu không tìm thấy</returns>
        bool GetValue(string section, string entry, bool defaultValue);
        /// <summary>
        /// Checks whether the given key exists in the given section.
        /// </summary>
        bool HasEntry(string section, string entry);
        /// <summary>
        /// Checks whether the section exists.
        /// </summary>
        bool HasSection(string section);
        /// <summary>
        /// Lấy danh sách tên Key
        /// </summary>
        /// <param name="section">Tên section</param>
        /// <returns>Mảng danh sách tên Key</returns>
        string[] GetEntryNames(string section);
        /// <summary>
        /// Lấy danh sách tên section
        /// </summary>
        /// <returns>Danh sách tên section</returns>
        string[] GetSectionNames();
        /// <summary>
        /// Lấy nội dung hồ sơ thành DataSet
        /// </summary>
        /// <returns>Đối tượng DataSet</returns>
        DataSet GetDataSet();

    }

    /// <summary>
    /// Loại thao tác thay đổi hồ sơ
    /// </summary>
    public enum ProfileChangeType
    {
        /// <summary>
        /// Tên hồ sơ
        /// </summary>
        Name,
        /// <summary>
        /// Trạng thái chỉ đọc
        /// </summary>
        ReadOnly,
        /// <summary>
        /// Gán Value
        /// </summary>
        SetValue,
        /// <summary>
        /// Loại bỏ một cặp option-value
        /// </summary>
        RemoveEntry,
        /// <summary>
        /// Loại bỏ một section
        /// </summary>
        RemoveSection,
        /// <summary>
        /// Thao tác khác
        /// </summary>
        Other
    }

    /// <summary>
    /// Định nghĩa kiểu sự kiện Changing
    /// </summary>
    /// <param name="sender">Đối tượng gửi sự kiện</param>
    /// <param name="e">Tham số sự kiện</param>
    public delegate void ProfileChangingHandler(object sender, ProfileChangingArgs e);
    /// <summary>
    /// Định nghĩa kiểu sự kiện Changed
    /// </summary>
    /// <param name="sender">Đối tượng gửi sự kiện</param>
    /// <param name="e">Tham số sự kiện</param>
    public delegate void ProfileChangedHandler(object sender, ProfileChangedArgs e);

}
