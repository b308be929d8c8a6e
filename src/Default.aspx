<%@ Page Language="C#" AutoEventWireup="true" Inherits="DORRERA.Web._Default" %>
