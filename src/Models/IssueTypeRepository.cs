/*
 * Session-backed store of issue types that keeps each type's ImageUrl set: a new type without one
 * gets the no-image picture, and an update without one keeps the stored picture.
 */
namespace DORRERA.Web.Models
{
    public class IssueTypeRepository : FakeRepository<IssueType>
    {
        public override void Insert(IssueType item)
        {
            if (string.IsNullOrEmpty(item.ImageUrl))
            {
                item.ImageUrl = "../images/noimage.png";
            }

            base.Insert(item);
        }

        public override void Update(IssueType item)
        {
            if (string.IsNullOrEmpty(item.ImageUrl))
            {
                // Persist calls Update only for a stored Id, so GetById finds the item here.
                item.ImageUrl = GetById(item.Id).ImageUrl;
            }

            base.Update(item);
        }

        public void AddFakeData()
        {
            if (!HasItems)
            {
                Insert(new IssueType{Title = "User Interaction", ImageUrl = "../images/userinteraction.png"});
                Insert(new IssueType{Title = "Debugging", ImageUrl = "../images/debugging.png"});
                Insert(new IssueType{Title = "Help Files", ImageUrl = "../images/helpfiles.png"});
            }
        }
    }
}
