<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>DORRERA issue tracker</title></head>
<body>
    <h1>DORRERA issue tracker</h1>
    <ul>
        <li><a href="<%= Url.Content("~/Issues") %>">Enter an issue</a></li>
        <li><a href="<%= Url.Content("~/Issues/List") %>">Issue list</a></li>
        <li><a href="<%= Url.Content("~/IssueTypes") %>">Issue types</a></li>
    </ul>
</body>
</html>
