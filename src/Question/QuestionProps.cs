using Newtonsoft.Json;

namespace SelvaRa.Question
{
    // Thông tin thêm cho từng câu hỏi: CD, ML, DK, DA, LOAI
    // Lưu thông tin này đi kèm câu hỏi. Các property lưu tên ngắn để đỡ phải lưu nhiều chữ lên database
    public class QuestionProps
    {
        /// <summary>
        /// The short keys are the stored JSON format. Renaming them would stop existing data from
        /// loading.
        /// </summary>
        [JsonProperty("C")]
        public string Topic { get; set; }

        [JsonProperty("M")]
        public string Mental { get; set; }

        [JsonProperty("D")]
        public string Degree { get; set; }

        [JsonProperty("A")]
        public string Answer { get; set; }

        [JsonProperty("T")]
        public string Type { get; set; }
    }
}
