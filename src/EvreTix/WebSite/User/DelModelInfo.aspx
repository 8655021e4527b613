<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.DelModelInfo" %>
