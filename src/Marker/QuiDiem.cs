using System.Collections.Generic;
using System.Linq;

namespace SelvaRa.Marker
{
    /// <summary>
    /// One step of a subject's score conversion table (Subject.quidiem, a JSON list): a raw mark
    /// (the number of points scored, every question weighing 1) from SoCau up gets Diem.
    /// </summary>
    public class QuiDiem
    {
        public decimal SoCau { get; set; }
        public decimal Diem { get; set; }

        /// <summary>
        /// The score of the highest step the raw mark reaches; below every step it is 0. Example:
        /// steps 0→0, 10→5, 20→10 turn 15 into 5 and 20 into 10.
        /// </summary>
        public static decimal Convert(IEnumerable<QuiDiem> table, decimal raw)
        {
            var step = table.Where(x => x.SoCau <= raw).OrderByDescending(x => x.SoCau).FirstOrDefault();
            return step?.Diem ?? 0;
        }
    }
}
