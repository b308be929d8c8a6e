/*
 * An issue category with a title and an image path.
 */
namespace DORRERA.Web.Models
{
    public class IssueType:IFakeable
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }

        #region IFakeable Members

        /// <summary>
        /// Fills only Id and Title; FakeRepository.Add stores items directly, so no default
        /// ImageUrl gets set.
        /// </summary>
        public void CreateFakeData(int id)
        {
            Id = id;
            Title = string.Format("Title {0}", id);
        }

        #endregion
    }
}
