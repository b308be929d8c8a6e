<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<IssueListView>" %>
<!DOCTYPE html>
<html>
<head><title>Issues</title></head>
<body>
    <h1>Issues</h1>
    <% var imageFolder = Url.Content("~/charts/");
       var severity = new IssueRepository(); %>
    <table>
        <tr><th>Id</th><th>Title</th><th>Type</th><th>Description</th><th>Severity</th></tr>
        <% foreach (var issue in Model.Issues.Skip(Model.PageIndex * Model.PageSize).Take(Model.PageSize)) { %>
        <tr>
            <td><%: issue.Id %></td>
            <td><%: issue.Title %></td>
            <td><%: issue.IssueTypeId %></td>
            <td><%= issue.Description %></td>
            <td><%: issue.Severity %>
                <%= Html.LinearGauge(new LinearGaugeData { Start = severity.GetMinimumSeverityValue(), End = severity.GetMaximumSeverityValue(), Value = issue.Severity }, 150, 40, imageFolder) %></td>
        </tr>
        <% } %>
    </table>
    <p>Pages: <%= Html.RenderIssuesGridPager(Model) %></p>
    <%= Html.Chart(Model.IssueSeverity, imageFolder) %>
    <p><a href="<%= Url.Content("~/Issues") %>">Enter an issue</a> <a href="<%= Url.Content("~/") %>">Home</a></p>
</body>
</html>
