namespace LORDELIX.PublicCLS.Classes
{
    /// <summary>
    /// Helper tạo link xem hình ảnh (viewImgsH) theo từng loại PACS.
    /// Đặt code ở đây để dễ chỉnh sửa khi xây URL.
    /// </summary>
    public static class PacsHelper
    {
        /// <summary>
        /// Sinh link xem hình ảnh từ orderNumber (ví dụ ri_exam_id) và mã dịch vụ (service_code).
        /// Nếu một trong hai tham số rỗng sẽ trả về chuỗi rỗng.
        /// </summary>
        /// <param name="orderNumber">Số thứ tự hoặc mã nội bộ tương ứng trong hệ PACS (ex. ri_exam_id hoặc ris_exam_id).</param>
        /// <param name="serviceId">Mã dịch vụ / mã bệnh nhân / mã hồ sơ (identifier) dùng để định danh dịch vụ.</param>
        /// <returns>
        /// URL dạng "http://{pacsServer}/viewImgsH?ris_exam_id={mã}&service_id={dịch vụ}" nếu có đủ, ngược lại trả về <see cref="string.Empty"/>.
        /// </returns>
        public static string GenerateImageLink(string orderNumber, string serviceId)
        {
            if (string.IsNullOrEmpty(orderNumber) || string.IsNullOrEmpty(serviceId))
                return string.Empty;
            else
                return $"http://{System.Configuration.ConfigurationManager.AppSettings["PacsViewImgsServer"] ?? "192.168.2.185"}/viewImgsH?ris_exam_id={orderNumber}&service_id={serviceId}";
        }
    }
    
}
