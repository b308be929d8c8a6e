/*
 * An issue record with a severity and a link to its issue type by Id.
 */
namespace DORRERA.Web.Models
{
    public class Issue : IFakeable
    {
        public int Id { get; set; }
        public int IssueTypeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Severity { get; set; }

        #region IFakeable Members

        public void CreateFakeData(int id)
        {
            Id = id;
            Title = string.Format("Title {0}", id);
            Description = string.Format("Description {0}", id);
            // Each call seeds a new Random from the clock, and the pause lets the next call get a
            // different seed.
            var random = new System.Random();
            Severity = random.Next(1, 5);
            System.Threading.Thread.Sleep(50);
        }

        #endregion
    }
}
