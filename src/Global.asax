<%@ Application Inherits="DORRERA.Web.MvcApplication" Language="C#" %>
