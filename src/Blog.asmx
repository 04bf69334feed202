<%@ WebService Language="C#" CodeBehind="Blog.asmx.cs" Class="Blog.Blog" %>
