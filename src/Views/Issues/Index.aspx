<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<IssueEntryForm>" %>
<!DOCTYPE html>
<html>
<head><title>Enter an issue</title></head>
<body>
    <h1>Enter an issue</h1>
    <form method="post" action="<%= Url.Action("Persist") %>">
        <p>Title <input type="text" name="Title" /></p>
        <p>Type
            <select name="IssueTypeId">
                <% foreach (var type in Model.IssueTypes) { %>
                <option value="<%: type.Id %>"><%: type.Title %></option>
                <% } %>
            </select>
        </p>
        <p>Description (markup is kept)<br /><textarea name="Description" rows="6" cols="60"></textarea></p>
        <p>Severity <input type="range" name="Severity:i" min="<%: Model.SeverityMin %>" max="<%: Model.SeverityMax %>" /></p>
        <p><input type="submit" value="Submit" /></p>
    </form>
    <p><a href="<%= Url.Content("~/") %>">Home</a></p>
</body>
</html>
