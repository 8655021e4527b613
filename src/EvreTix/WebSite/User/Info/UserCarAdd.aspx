<%@ Page Language="C#" Inherits="User_Info_UserCarAdd" %>
