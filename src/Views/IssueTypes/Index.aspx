<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<IssueTypeListView>" %>
<!DOCTYPE html>
<html>
<head><title>Issue types</title></head>
<body>
    <h1>Issue types</h1>
    <table>
        <tr><th>Id</th><th>Title</th><th>Picture</th><th>Edit (an empty picture keeps the stored one)</th><th></th></tr>
        <% foreach (var type in Model.IssueTypes) { %>
        <tr>
            <td><%: type.Id %></td>
            <td><%: type.Title %></td>
            <td><img src="<%: type.ImageUrl %>" alt="<%: type.Title %>" /></td>
            <td>
                <form method="post" action="<%= Url.Action("Persist") %>">
                    <input type="hidden" name="Id" value="<%: type.Id %>" />
                    <input type="text" name="Title" value="<%: type.Title %>" />
                    <input type="text" name="ImageUrl" />
                    <input type="submit" value="Save" />
                </form>
            </td>
            <td>
                <form method="post" action="<%= Url.Action("Delete", new { id = type.Id }) %>">
                    <input type="submit" value="Delete" />
                </form>
            </td>
        </tr>
        <% } %>
    </table>
    <h2>Add a type</h2>
    <form method="post" action="<%= Url.Action("Persist") %>">
        Title <input type="text" name="Title" />
        Picture <input type="text" name="ImageUrl" />
        <input type="submit" value="Add" />
    </form>
    <p><a href="<%= Url.Content("~/") %>">Home</a></p>
</body>
</html>
